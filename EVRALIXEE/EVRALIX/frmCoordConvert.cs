using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;

namespace EVRALIX
{
	public partial class frmCoordConvert : System.Windows.Forms.Form
	{
        public frmCoordConvert(int zone = 48)
        {
            InitializeComponent();

            // find all of the coordinate systems we know about and put them in our
            // source coordinate system picker
            var coordSysList = Utilities.GetEnumerableOfType<CoordSys>();
            // Each ComboBox bound to the same list shares a position through the form's
            // BindingContext; the destination gets its own BindingContext below so its selection
            // moves independently.
            cboSourceCoordSys.DataSource = coordSysList;

            // do the same for the destination
            cboDestCoordSys.BindingContext = new BindingContext();
            cboDestCoordSys.DataSource = coordSysList;

            //fill up the boxes with utm zone numbers
            var zoneList = new List<String>();
            // UTM zones run 1 to 60; list index i holds zone i + 1.
            for (int i = 0; i < 60; i++)
            {
                zoneList.Add(String.Format("{0:0}", i + 1));
            }
            cboSourceZone.DataSource = zoneList;
            cboDestZone.BindingContext = new BindingContext();
            cboDestZone.DataSource = zoneList;

            // default value
            cboSourceZone.SelectedIndex = zone - 1;
            cboDestZone.SelectedIndex = zone - 1;

        }


        private void frmCoordConvert_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the value from a text box representing degrees/minutes/seconds as double precision degrees value.
        /// This version can deal with the semicolons which might be pasted in from the position readout.
        /// </summary>
        /// <param name="sTxt"></param>
        /// <returns></returns>
        private double StringToDegreeValue(string sTxt)
        {
            double degs = 0, mins = 0, secs = 0;
            sTxt = sTxt.ToUpper();
            // The text must hold at least 12 characters or Substring throws
            // ArgumentOutOfRangeException; the layout is fixed as DDD?MM?SS.SS with separators at
            // positions 3 and 6, matching the format written by DegreeValueToStringWithSemicolons.
            double.TryParse((sTxt.Substring(0, 3)).Trim(), out degs);
            double.TryParse((sTxt.Substring(4, 2)).Trim(), out mins);
            double.TryParse((sTxt.Substring(7, 5)).Trim(), out secs);
            // Only a trailing "W" makes the value negative; ToUpper above lets a lowercase "w"
            // count too.
            return (sTxt.EndsWith("W") == true ? -1 : 1) * (degs + (mins + secs / 60) / 60);
        }

        /// <summary>
        /// Returns the value from a text box representing degrees/minutes/seconds as double precision degrees value.
        /// This version can deal with the semicolons which might be pasted in from the position readout.
        /// </summary>
        /// <param name="sTxt"></param>
        /// <returns></returns>
        private double SouthStringToDegreeValue(string sTxt)
        {
            double degs = 0, mins = 0, secs = 0;
            sTxt = sTxt.ToUpper();
            // Same fixed layout as StringToDegreeValue but with two degree digits, so at least 11
            // characters are needed; the separators sit at positions 2 and 5.
            double.TryParse((sTxt.Substring(0, 2)).Trim(), out degs);
            double.TryParse((sTxt.Substring(3, 2)).Trim(), out mins);
            double.TryParse((sTxt.Substring(6, 5)).Trim(), out secs);
            // Only a trailing "S" makes the value negative; "N" or no letter gives a positive
            // value.
            return (sTxt.EndsWith("S") == true ? -1 : 1) * (degs + (mins + secs / 60) / 60);
        }

        /// <summary>
        /// Converts double precision degrees value to a string with DDD:MM:SS.SSSW format.
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        private string DegreeValueToStringWithSemicolons(double coord)
        {
            // add a negative to the decimal degree value if we need to
            int llSign = coord < 0 ? -1 : 1;
            // The sign is held apart so the degree, minute and second parts are computed on the
            // magnitude. Example: -12.51 becomes 012:30:36.000W.
            coord = Math.Abs(coord);
            // find the integer number of degree
            double degInt = Math.Floor(coord);
            // convert the decimal part of the degree to minutes
            coord = 60 * (coord - degInt);
            // find the integer number of minutes
            double minInt = Math.Floor(coord);
            // convert the decimal part of minutes to seconds - no need to floor this value later it will make a pretty decimal
            coord = 60 * (coord - minInt);
            // Seconds keep their fraction. Format rounding can show 60.000 when the remainder sits
            // just below 60, because minutes were already floored.
            double secDecimal = coord;
            // return the string.format and let .net do the rounding from the double value
            return string.Format("{0:000}:{1:00}:{2:00.000}{3}", degInt, minInt, secDecimal,
                llSign < 0 ? "W" : "E");
        }

        /// <summary>
        /// Converts double precision degrees value to a string with DD:MM:SS.SSSN format.
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        private string SouthDegreeValueToStringWithSemicolons(double coord)
        {
            // add a negative to the decimal degree value if we need to
            int llSign = coord < 0 ? -1 : 1;
            // Example: 45.5125 becomes 45:30:45.000N; a negative value gets an "S" suffix.
            coord = Math.Abs(coord);
            // find the integer number of degree
            double degInt = Math.Floor(coord);
            // convert the decimal part of the degree to minutes
            coord = 60 * (coord - degInt);
            // find the integer number of minutes
            double minInt = Math.Floor(coord);
            // convert the decimal part of minutes to seconds - no need to floor this value later it will make a pretty decimal
            coord = 60 * (coord - minInt);
            double secDecimal = coord;
            // return the string.format and let .net do the rounding from the double value
            return string.Format("{0:00}:{1:00}:{2:00.000}{3}", degInt, minInt, secDecimal,
                llSign < 0 ? "S" : "N");
        }

        /// <summary>
        /// Display the longitude in the text box to three decimal places in dd mm ss.sss format.
        /// </summary>
        /// <param name="lon"></param>
        private void SetLonUrTB(string lon)
        {
            // temporarily remove the events handlers so we don't execute the conversion
            // when we put some new numbers in the text boxes to show.
            txtSourceX.TextChanged -= SourceTextBox_TextChanged;
            // The handler is detached while the text is written; otherwise setting Text would
            // raise TextChanged and run the conversion again.
            this.txtSourceX.Text = lon;
            txtSourceX.TextChanged += SourceTextBox_TextChanged;
        }


        /// <summary>
        /// Display the latitude in the text box to three decimal places in dd mm ss.sss format.
        /// </summary>
        /// <param name="lat"></param> 
        private void SetLatUrTB(string lat)
        {
            // temporarily remove the events handlers so we don't execute the conversion
            // when we put some new numbers in the text boxes to show.
            txtSourceY.TextChanged -= SourceLatTextBox_TextChanged;
            this.txtSourceY.Text = lat;
            txtSourceY.TextChanged += SourceLatTextBox_TextChanged;
        }



        /// <summary>
        /// Display the longitude in the text box to three decimal places in dd mm ss.sss format.
        /// </summary>
        /// <param name="lon"></param>
        private void SetLonLrTB(string lon)
        {
            // temporarily remove the events handlers so we don't execute the conversion
            // when we put some new numbers in the text boxes to show.
            txtGeoLon.TextChanged -= GeoLonTextBox_TextChanged;
            this.txtGeoLon.Text = lon;
            txtGeoLon.TextChanged += GeoLonTextBox_TextChanged;
        }


        /// <summary>
        /// Display the latitude in the text box to three decimal places in dd mm ss.sss format.
        /// </summary>
        /// <param name="lat"></param> 
        private void SetLatLrTB(string lat)
        {
            // temporarily remove the events handlers so we don't execute the conversion
            // when we put some new numbers in the text boxes to show.
            txtGeoLat.TextChanged -= GeoLatTextBox_TextChanged;
            this.txtGeoLat.Text = lat;
            txtGeoLat.TextChanged += GeoLatTextBox_TextChanged;
        }

        /// <summary>
        /// Controls the state and label changes based on projection selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SourceCoordSystem_CheckedChanged(object sender, EventArgs e)
        {
            // determine which radio button is checked so we can get the projection constants, 
            // set the state of the text boxes, and then change the label text; Tag = Geo
            int ckVal = Convert.ToInt16(((RadioButton)sender).Tag);
            // The Tag values are "0" Geo, "1" UTM and "2" Feet. The Feet button therefore takes
            // the projected-input branch and enables zone, meridian and scale.
            switch (ckVal)
            {
                case 0:     // Geographic
                    // change yaxis / xaxis label names
                    lblSourceX.Text = @"Longitude";
                    lblSourceY.Text = @"Latitude";
                    // This assignment sets the height label caption.
                    lblSourceHeight.Text = @"Height";

                    // set source controls
                    cboSourceZone.Enabled = false;
                    txtSourceMeridian.Enabled = false;
                    txtSourceScale.Enabled = false;

                    // disable geographic result fields
                    txtGeoLon.Enabled = false;
                    txtGeoLat.Enabled = false;
                    break;
                case 1:     // UTM
                    // change axis label names
                    lblSourceX.Text = @"Easting";
                    lblSourceY.Text = @"Northing";
                    lblSourceHeight.Text = @"Height";

                    // set source controls
                    cboSourceZone.Enabled = true;
                    txtSourceMeridian.Enabled = true;
                    txtSourceScale.Enabled = true;

                    // disable geographic result fields
                    txtGeoLon.Enabled = false;
                    txtGeoLat.Enabled = false;
                    break;
                case 2:     // Other

                    // change axis label names
                    lblSourceX.Text = @"Easting";
                    lblSourceY.Text = @"Northing";
                    lblSourceHeight.Text = @"Height";

                    // set source controls
                    cboSourceZone.Enabled = true;
                    txtSourceMeridian.Enabled = true;
                    txtSourceScale.Enabled = true;

                    // disable geographic result fields
                    txtGeoLon.Enabled = false;
                    txtGeoLat.Enabled = false;
                    break;

            }
        }


        /// <summary>
        /// Controls the state and label changes based on projection selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DestinationCoordSystem_CheckedChanged(object sender, EventArgs e)
        {
            // determine which radio button is checked so we can get the projection constants, 
            // set the state of the text boxes, and then change the label text; Tag = Geo
            int ckVal = Convert.ToInt16(((RadioButton)sender).Tag);
            switch (ckVal)
            {
                case 0:     // Geographic
                    // change yaxis / xaxis label names
                    lblDestX.Text = @"Longitude";
                    lblDestY.Text = @"Latitude";
                    lblDestHeight.Text = @"Height";

                    // set destination controls
                    cboDestZone.Enabled = false;
                    txtDestMeridian.Enabled = false;
                    txtDestScale.Enabled = false;
                    break;
                case 1:     // UTM
                    // change axis label names
                    lblDestX.Text = @"Easting";
                    lblDestY.Text = @"Northing";
                    lblDestHeight.Text = @"Height";

                    // set destination controls
                    cboDestZone.Enabled = true;
                    txtDestMeridian.Enabled = true;
                    txtDestScale.Enabled = true;
                    break;
                case 2:     // Other

                    // change axis label names
                    lblDestX.Text = @"Easting";
                    lblDestY.Text = @"Northing";
                    lblDestHeight.Text = @"Height";

                    // set destination controls
                    cboDestZone.Enabled = true;
                    txtDestMeridian.Enabled = true;
                    txtDestScale.Enabled = true;
                    break;

            }
        }

        /// <summary>
        /// Sets the lagacy projection values for the source coordinate system
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SourceZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // make sure its an actual selection first.
            if (cboSourceZone.SelectedIndex < 0)
            {
                return;
            }
            // get the zone number - zero based index plus 1
            int zone = cboSourceZone.SelectedIndex + 1;
            // get the central meridian for the selected zone
            double CentMer = Projection.CentralMeridian(zone);
            txtSourceMeridian.Text = CentMer.ToString();
            // set the destination zone to the same zone if the destination list has it
            if (zone <= cboDestZone.Items.Count)
            {
                cboDestZone.SelectedIndex = zone - 1;
            }
        }

        /// <summary>
        /// Sets the legacy projection values for the destination.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DestinationZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // make sure its an actual selection first.
            if (cboDestZone.SelectedIndex < 0)
            {
                return;
            }
            double CentMer = Projection.CentralMeridian(cboDestZone.SelectedIndex + 1);
            txtDestMeridian.Text = CentMer.ToString();
        }

        private void SourceTextBox_TextChanged(object sender, EventArgs e)
        {
            if (rbSourceGeo.Checked == true)
            {
                var lon = 0.0;
                // handle a value typed in without dashes
                lon = StringToProtocoldValue(txtSourceX.Text);
                //convert it and stuff it into the destination
                txtGeoLon.Text = ProtocolVal2CoordString(lon);
                // try and find a UTM zone - This could probably be a lot more elegant..
                int newzone = Projection.UtmZone(lon, 0);
                // The zone is only applied when it falls within 1..60, so an out-of-range result
                // from UtmZone leaves the selection unchanged.
                if (newzone > 0 && newzone < 61)
                {
                    cboSourceZone.SelectedIndex = newzone - 1;
                }
            }
        }

        private void GeoLonTextBox_TextChanged(object sender, EventArgs e)
        {
        }
        private void SourceLatTextBox_TextChanged(object sender, EventArgs e)
        {
            if (rbSourceGeo.Checked == true)
            {
                var lat = 0.0;
                // handle a value typed in without dashes
                lat = StringToProtocoldValue(txtSourceY.Text);
                txtGeoLat.Text = ProtocolVal2CoordString(lat);
            }

        }
        private void GeoLatTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Perform the conversion using Projection and Datum classes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoConvert_Click(object sender, EventArgs e)
        {
            double inFt = 0.3048;
            CoordSys fromCoordSystem = (CoordSys)cboSourceCoordSys.SelectedItem;
            CoordSys toCoordSystem = (CoordSys)cboDestCoordSys.SelectedItem;
            // Nothing is converted until both systems are chosen.
            if (fromCoordSystem == null || toCoordSystem == null) return;

            Projection prFrom = new Projection(fromCoordSystem);
            double lat, lon, hgt;

            // A height that fails to parse becomes 0 through TryParse.
            double.TryParse(txtSourceHeight.Text, out hgt);
            double meridian, scale;

            if (rbSourceGeo.Checked == true)
            {
                lon = StringToProtocoldValue(txtSourceX.Text);
                lat = StringToProtocoldValue(txtSourceY.Text);
                txtGeoLon.Text = ProtocolVal2CoordString(lon);
                txtGeoLat.Text = ProtocolVal2CoordString(lat);
            }
            else
            {
                double X, Y;
                // get the UTM input values - these doubles are easily parsed and should be quite robust
                // to lacking input.
                double.TryParse(txtSourceX.Text, out X);
                double.TryParse(txtSourceY.Text, out Y);
                // If the input is in feet convert to meters for the conversion routine - that is what it uses.
                if (rbSourceFeet.Checked == true)
                {
                    X = X * inFt;
                    Y = Y * inFt;
                    // Height is scaled with X and Y, so every projected input value reaches
                    // Unproject in metres.
                    hgt = hgt * inFt;
                }
                // Handy projeciton class will do the work - Unproject will convert the UTM values to 
                // a geographic value (decimal degrees lat/long)
                // Get the central meridian setting from the box, be sure its a valid number.
                double.TryParse(txtSourceMeridian.Text, out meridian);

                // Meridian and scale fall back to 0 when their boxes do not parse; the values are
                // passed on unchecked.
                double.TryParse(txtSourceScale.Text, out scale);
                prFrom.Meridian = meridian;
                prFrom.ScaleFactor = scale;
                // Unproject yields decimal degrees, which feed the datum step below together with
                // the metre height.
                prFrom.Unproject(X, Y, out lon, out lat);

                SetLonLrTB(DegreeValueToStringWithSemicolons(lon));
                SetLatLrTB(SouthDegreeValueToStringWithSemicolons(lat));
            }

            //
            // Datum forward and reverse transformation - this will take the geographic value we just converted
            // and convert it to whatever new datum/ellipsoid the user wants.
            //
            double longitude, latitude, height;
            // The datum change goes through WGS84: source datum to WGS84, then WGS84 to the
            // destination datum. Both steps use geographic values, so projected input must be
            // unprojected first.
            prFrom.BLH2WGS84(lon, lat, hgt, out longitude, out latitude, out height);
            double toLon, toLat, toHgt;
            Projection prTo = new Projection(toCoordSystem);
            prTo.WGS842BLH(longitude, latitude, height, out toLon, out toLat, out toHgt);

            //show geographic values and height
            txtDestLon.Text = DegreeValueToStringWithSemicolons(toLon);
            txtDestLat.Text = SouthDegreeValueToStringWithSemicolons(toLat);
            // Height is always shown in metres; the feet option below converts only X and Y.
            txtDestHeight.Text = toHgt.ToString("F3");

            // Display geographic coordinates - conversion done.
            if (rbDestGeo.Checked == true)
            {
                // For geographic output the raw decimal degrees are shown and projection is
                // skipped.
                txtDestX.Text = toLon.ToString();
                txtDestY.Text = toLat.ToString();
                return;
            }

            // Re-project into UTM or other target projection and write back out
            // to the controls
            double outX, outY;

            double.TryParse(txtDestMeridian.Text, out meridian);
            double.TryParse(txtDestScale.Text, out scale);
            prTo.Meridian = meridian;
            prTo.ScaleFactor = scale;
            // The destination meridian and scale are read fresh from the boxes, so edits made
            // after choosing a zone take effect.
            prTo.Project(toLon, toLat, out outX, out outY);

            // convert output back to feet if the user wants that
            if (rbDestFeet.Checked == true)
            {
                outX = outX / inFt;
                outY = outY / inFt;
        
            }
            //display values
            txtDestX.Text = outX.ToString();
            txtDestY.Text = outY.ToString();

   
        }

        /// <summary>
        /// This version takes a crappy string input with semicolons between the numbers and converts it to a double.
        /// I added this version to make it easier to take a coordinate copied from Google Earth with it's semicolon
        /// separators and plug it right into this converter.
        /// </summary>
        /// <param name="sTxt"></param>
        /// <returns></returns>
        private double StringToProtocoldValue(string sTxt)
        {
            double val = 0;
            sTxt = sTxt.Trim();
            if (string.IsNullOrEmpty(sTxt))
            {
                return val;     // no value entered, return a zero.
            }

            // Four slots let up to three leading groups (degrees, minutes, seconds) be parsed
            // while any further groups are piled into the fourth and ignored.
            var valStrings = new string[4] { "", "", "", "" };
            // this loop scans through the characters in string one at a time and separates
            // each group of contiguous numeric values as an entry in the array of strings, so any
            // non-numeric character works as a separator.
            int i = 0;
            // index to the target string
            valStrings[i] = "";

            for (int j = 0; j < sTxt.Length; j++)
            {
                // Characters are compared by code, so any character above code 255 acts as a
                // separator.
                int b = sTxt[j];
                // Digits 48-57 and the characters 43-46 ('+', ',', '-', '.') are kept in a group;
                // every other character ends the current group. A minus sign is therefore only
                // meaningful in the first group, where the sign is taken from.
                if ((b > 47 && b < 58) || (b > 42 && b < 47))
                {
                    valStrings[i] = (valStrings[i]) + sTxt[j];
                }
                else
                {
                    if (!string.IsNullOrEmpty(valStrings[i]))
                    {
                        //if there is something in this string its 
                        //time to increment to the next string
                        i = i + 1;
                        // on the off chance that someone passes us a string like
                        // '1.2.3.4.5' we will limit our work to only the 4 strings we have.
                        if (i > 3)
                        {
                            i = 3;
                        }
                        valStrings[i] = "";
                    }
                }
            }

            // convert the first three sub-strings to double - if the input was semicolon delimited
            // those three values will be the degrees, minutes, and seconds
            var cvrtVals = new double[3];
            // it doesn't matter if the input has extra groups, we'll use the first 3 groups of numbers
            for (int j = 0; j < 3; j++)
            {
                if (string.IsNullOrEmpty(valStrings[j]))
                {
                    valStrings[j] = "0"; //if we didn't find a value stick a zero in it so the conversion works
                }
                // Commas become dots before parsing, so "12,5" is read as 12.5; parsing uses the
                // invariant culture's dot decimal separator.
                valStrings[j] = valStrings[j].Replace(',', '.');

                if (!double.TryParse(valStrings[j], NumberStyles.Float, CultureInfo.InvariantCulture, out cvrtVals[j]))
                {
                    cvrtVals[j] = 0; // the string entered did not result in a valid number, use a zero.
                }
            }
            double sign = 1;
            // Only the degrees group carries the sign. "-12:30:00" gives -(12 + 30/60) = -12.5,
            // not -12 + 0.5.
            if (cvrtVals[0] < 0)
            {
                sign = -1;
                cvrtVals[0] = -cvrtVals[0]; //make it positive or the math won't work out right
            }
            // Example: "12:30:36" gives 12 + (30 + 36/60)/60 = 12.51 degrees. Empty input returns
            // 0 before this point.
            return (sign * (cvrtVals[0] + ((cvrtVals[1] + cvrtVals[2] / 60) / 60)));
        }

        /// <summary>
        /// Converts double precision degrees value to a string with D:M:S.SSS format, negative values get a leading minus.
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        private string ProtocolVal2CoordString(double coord)
        {
            string numFormat = "{0:0}:{1:0}:{2:0.000}";
            string specialTextBit = "";
            // Makes the decimal number positive and sets a helpful string.
            if (coord < 0)
            {
                specialTextBit = "-";
                coord = -coord;
            }
            // Gets the first part of the number which is an INT value specifying degrees.
            var d = (int)coord;
            // Gets the whole number mass of minutes from the DDDDDDDDD.dddddddddd number.
            coord = 60 * (coord - d);
            var m = (int)coord;
            //  Gets the remaining minutes from the DDDDD.dddddd number and coverts it to seconds.
            coord = 60 * (coord - m);
            var s = coord;
            // the high decimal precision of the values will result in a string with a residual value left over
            // in the fraction part resulting in slightly distorted values printed to 3 decimals -
            // although make the .NET library formatter function handle the string formatting 
            // and the control will print the actual value which is visually more appealing.
            return specialTextBit + string.Format(numFormat, d, m, s);
        }
    }
}
