using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX {
   public class ColorBar : EvralixControl {
      #region MicrosoftCode
      protected ColorRamp m_colors; //colors
      protected ColorBarStyle m_style; //orientation, horiz or vert
      protected String m_title; //caption
      protected float m_margin; //margin size (+2 ea edge to outer rect)

      protected float m_padding; // excludes units, based upon text extents
      protected float m_thick; //thickness of bar.

      protected bool m_isUSC; //user-specified display, if true, display = user/unit conversion * USC. This is the reason for Units!
      protected Units m_units; //Current unit of display, or matched unit

      protected string m_format; //n-digits of precision on display value. Controlled by client.

      protected int m_count; //Number of ticks, maintained from client's setting. Default 5.
      protected float m_interval; //!ONLY WHEN MANUAL SET!  //interval size, zero if not set manually
      protected float[] m_ticks; // replaces quantity/interval, count becomes array, sized to m_count
      protected string[] m_labels; // strings converted to display format-- NO CONTROL
      protected int m_type; //texture? 0: gradient(smooth interpolated), 1: discrete (CONTROL)

      protected SizeF m_size; //Largest label size

      protected Pen m_border; //border color and width, def 1
      protected Pen m_pen; //chart lines, default 1, black

      protected Font m_font; //drawing font- for tick labels
      protected Font m_caption; //header+ Font, this one's more self explanatory
      #endregion

      /// <summary>
      /// Unique Constructor.  Creates a color bar with a name, position, panel and band.
      /// </summary>
      /// <param name="parent">Parent control for placement of locked color bar</param>
      /// <param name="colors">A color Ramp</param>
      /// <param name="caption">A caption</param>
      /// <param name="units">The Units to which the color bar will be applied</param>
      /// <param name="format">Format code for display values</param>
      /// <param name="type">Display type: 0-smooth, 1-discrete</param>
      /// <param name="interval">  Custom interval.  May as well be used for alignment and sync.</param>
      public ColorBar(Control parent, bool isUSC, ColorRamp colors, string caption, Units units, string format = "F2", int type = 0, float interval = 0) {
         m_title = ""; //default empty string
         m_margin = 8f; //must be > 6 to fit arrows.
         m_thick = 25f;
         m_format = "F3"; //unit tick format
         // Default of 5 keeps count-1 above zero in the spacing and cell-size divisions.
         m_count = 5; //zero is dumb and would cause errors.   

         m_border = new Pen(Color.Black, 1f); //default width 1, black
         m_pen = new Pen(Color.Black, 1f); //see above for default line ticks

         m_font = new Font(StringConstants.FontName, 8f); //FONT
         m_caption = new Font(StringConstants.FontName, 10f, FontStyle.Regular); //FONT

         IsUpdated = true;

         InitializeComponent(); //BUILT INTO SYSTEM-- REQUIRED

         m_vert_dist = 10; //padding
         m_horz_dist = 10; //Used for offsets on panning.

         m_top_anchor = true; //top, right initially
         m_left_anchor = false;
         Name = "ColorBar";

         m_title = caption; //===================Copied===============
         m_colors = colors; //+++++++++++++++++++ memberwise equality
         m_type = type;

         m_interval = interval; //===================================\

         m_units = units; //    \----From unitArgs to private caching members
         m_format = format; //  /
         m_isUSC = isUSC;//====================================== /

         //Parent Creation group--- All else in this pseudoconstructor must occur 
         //  after adding it to its appropriate container to execute code.
         Parent = parent; //
         //==========Parent Creation==========

         if (m_interval != 0 && m_colors != null) { //If the interval was included
            // Count covers both ends: range 0..100 with interval 20 gives |100/20| + 1 = 6 ticks.
            // The cast truncates, so an interval that does not divide the range drops the partial
            // step.
            m_count = (int)(Math.Abs((m_colors.MaxValue - m_colors.MinValue) / m_interval) + 1); //Non-zero, calculate count
         }

         UpdateColorBar(); //Create ColorBar Now
         InitContextMenu();

         Paint += HandlePaintEvent;
         Resize += HandleResizeEvent;
         MouseDown += OnMouseDown_event;
         MouseMove += DoingChange;
         MouseUp += EndChange;
         AddToParent(parent, true);
      }
      //===These in case we change the colors or values-=--======================
      /// <summary>
      /// Used to update the colorbar after creation
      /// </summary>
      /// <param name="isUSC">If it is user-specified</param>
      /// <param name="colors">A color Ramp</param>
      /// <param name="caption">A string caption</param>
      /// <param name="units">The Units</param>
      /// <param name="format">Format code</param>
      /// <param name="type">If it's discrete or not</param>
      /// <param name="interval">Interval to jump by</param>
      public void UpdateValues(bool isUSC, ColorRamp colors, string caption, Units units, string format = "F2", int type = 0, float interval = 0) {
         m_colors = colors; //cache colors-ASSIGNED, color ramp, whereas label rendering contains colors
         m_type = type; //- type: discrete or interpolated
         m_title = caption; //- assignment
         m_interval = interval; //Also only accessible via unit args
         m_units = units; //- assign
         m_isUSC = isUSC; //- confusing, rely on units PLEASE
         if (m_interval != 0 && m_colors != null) { //If the interval was included
            // As in the constructor, Math.Abs keeps the count positive whatever the sign of the
            // interval or the direction of the range.
            m_count = (int)(Math.Abs((m_colors.MaxValue - m_colors.MinValue) / m_interval) + 1); //Non-zero, calculate count
         }
         UpdateColorBar();
      }
      //==These are overload friendly, though not necessarily usefull================
      /// <summary>
      /// Gets and sets the color ramp
      /// </summary>
      public ColorRamp ColorRamp {
         get { return m_colors; }
         set { m_colors = value; UpdateColorBar(); }
      }
      /// <summary>
      /// Gets and sets the style of the colorbar.
      /// </summary>
      public ColorBarStyle Style { //updates the width and height of a control
         get { return m_style; }
         set { 
            // The style must be stored before the size change, because setting Width and Height
            // raises Resize, which rebuilds with the current style.
            m_style = value; //must be set BEFORE updatecolorbar to be GoD
            if (m_style == ColorBarStyle.Horizontal) {
               Width = 270; Height = 40;
            } else {
               Width = 40; Height = 180; //set the values accordingly
            }
            UpdateColorBar(); //resize/Kick on NEW style for display (not for construct!)
         } 
      }
      /// <summary>
      /// Gets and sets the text of the colorbar.  CAN SET REGARDLESS OF SCRIPT!
      /// </summary>
      public override string Text {
         get { return m_title; }
         set { m_title = value; UpdateColorBar(); } //has control, anticipate this could cause problems in future (at current, there are none)
      }
      /// <summary>
      /// Gets and sets the margin size
      /// </summary>
      public float MarginSize {
         get { return m_margin; }
         set { m_margin = value; UpdateColorBar(); }
      }
      /// <summary>
      /// Gets and sets the thickness of the colorbar.
      /// </summary>
      public float Thickness {
         get { return m_thick; }
         set { m_thick = value; UpdateColorBar(); }
      }
      /// <summary>
      /// Gets and sets the text format
      /// </summary>
      public string Format {
         get { return m_format; }
         set { m_format = value; UpdateColorBar(); }
      }
      /// <summary>
      /// Gets and sets the number of ticks on the colorbar.  Application of script interval can change this   
      /// </summary>
      public int Count {
         get { return m_count; }
         set { m_count = value; UpdateColorBar(); }
      }
      /// <summary>
      /// Gets and sets the value font
      /// </summary>
      public Font ValueFont { //Tick mark label font, shockingly enough
         get { return m_font; }
         set { m_font = value; UpdateColorBar(); }
      }
      /// <summary>
      /// Gets and sets the title font
      /// </summary>
      public Font TitleFont { //Global title (small and bubble style) font
         get { return m_caption; }
         set { m_caption = value; UpdateColorBar(); }
      }
      /// <summary>
      /// Gets and sets the border pen
      /// </summary>
      public Pen Border {
         get { return m_border; }
         set { m_border = value; Invalidate(); }
      }
      /// <summary>
      /// Gets and sets the tick pen
      /// </summary>
      public Pen TickLine {
         get { return m_pen; }
         set { m_pen = value; Invalidate(); }
      }
      /// <summary>
      /// Creates the right click menu.
      /// </summary>
      public void InitContextMenu() {
         m_menu = new ContextMenu();
         CreateMenu(1, "Settings");
         CreateMenu(2, "Horizontal"); // 2-horizontal   --->These two are what style options, which only map to above rendering
         CreateMenu(3, "Vertical"); //3-vert; down
         CreateMenu(4, "Update"); //Not necessarily required.
         CreateMenu(5, "Hide");
      }
      /// <summary>
      /// Create a menu for the context menu.
      /// </summary>
      /// <param name="id">The integer for style control</param>
      /// <param name="text">The string for the menu items</param>
      private void CreateMenu(int id, string text) {
         MenuItem mu = new MenuItem(text, OnMenuClicked); //cleaner/ easier
         mu.Tag = id; //text member-for check types 
         m_menu.MenuItems.Add(mu);
      }    
      /// <summary>
      /// Updates the ColorBar to show all the values.
      /// </summary>
      /// <param name="resize">If it should resize the ColorBar.</param>
      public void UpdateColorBar(bool resize = false) {
         // No ramp means no range to label, so nothing is built until a ramp is supplied.
         if(m_colors == null) { //V.Important fix.  If no colors in, don't cause error
            return; //Short circuit if constructing. 
         }
         // Setting IsUpdated false lets callers make several property changes without rebuilding
         // on each one.
         if(!IsUpdated) {
            return; //V.Important check. If it's set to not kick an update, leave. All changes MUST take place before kicking an update.
         }
         // Arrays are reallocated to the current count on every update, so Count and the ticks and
         // labels always stay the same length.
         m_ticks = new float[m_count]; //When updating the control, so should the number of ticks
         m_labels = new string[m_count]; //==============================================

         double min = m_colors.MinValue; //original stuff
         double max = m_colors.MaxValue;
         if(!m_isUSC) { //keep in base units
            min = m_colors.MinValue;
            max = m_colors.MaxValue;
         } else if(m_units != null) { //convert and display
            min = m_units.FromBase(m_colors.MinValue);
            max = m_units.FromBase(m_colors.MaxValue); //just use FromBase on both extremes
         }
         // Evenly spaced default: with min 0, max 100 and 5 ticks, step is 25, giving ticks 0, 25,
         // 50, 75, 100. A count of 1 divides by zero here, and a count below 0 fails on the
         // arrays above.
         double step = (max - min) / (m_count - 1);//already designed to propery space regardless of displayd type, a double
         // A manual interval overrides the even spacing, so ticks past the first run min,
         // min+interval, ... and may not land on max.
         if(m_interval != 0) { //Here, we can see if it was assigned.
            step = m_interval; //if it was, set our member to the determined interval.
         }
         #region Find size
         float maxWidth = 0;
         float maxHeight = 0;
         SizeF extent;
         int i = 0;
         while(i < m_count) {
            m_ticks[i] = (float)(min + i * step);
            m_labels[i] = m_ticks[i].ToString(m_format); // string formatting here
            extent = TextRenderer.MeasureText(m_labels[i], m_font); //is not supposed to affect anything but actual size of colorbar! 
            if(maxWidth < extent.Width) { maxWidth = extent.Width;} //Need fixed width for top and bottom alignment and quite understandable
               if(maxHeight < extent.Height) { maxHeight = extent.Height; }
            i++;
         }
         // The last label is formatted from max itself rather than min + (count-1)*step, so
         // rounding or a manual interval never leaves the end label short of the true maximum.
         if(m_count > 0) {
            m_labels[m_count - 1] = max.ToString(m_format); //bottom or right label should be max
         }
         m_size = new SizeF(maxWidth, maxHeight); //Largest W/H is outer 

         // The handler is detached while Height or Width is set below, because HandleResizeEvent
         // calls back into this method and would recurse; it is attached again before returning.
         Resize -= HandleResizeEvent;
         extent = TextRenderer.MeasureText(m_title, m_caption); //Control Label Size
         if(m_style == ColorBarStyle.Horizontal) { //if-else setup, set positioning outside to clear space for larger box!
            // Half the widest label is kept on each end so the first and last labels, centred on
            // their ticks, stay inside the control.
            m_padding = maxWidth / 2;
            // Height is the bar, four margins (outer, tick, label gap, caption gap), one label row
            // and the caption height.
            int h = (int)(m_thick + 4 * m_margin + maxHeight + extent.Height);
            Height = h;
            if(resize) {
               int w = (int)(extent.Width + 2f * m_margin); //compare string length to oversized colorbar
               if(Width < w) { Width = w; } //if larger, resize to fit
               if(Height < h) { Height = h; }
            }
         } else {
            m_padding = maxHeight / 2;
            // The vertical caption is drawn rotated, so its text height adds to the width rather
            // than its length.
            int w = (int)(m_thick + 4f * m_margin + maxWidth + extent.Height); //sizeable portion moved outside for now. might make it cleaner if handled by returning Size
            Width = w;
            if(resize) {
               int h = (int)(extent.Width + 2f * m_margin);
               if(Width < w) { Width = w; }  //Orientation covered at beginning. W-W, H-H. No name had to be changed to do this
               if(Height < h) { Height = h; }
            }
         }
         #endregion
         // Offset from the control edge to the start of the bar, taken by the base class.
         m_delta = (int)(m_margin + m_padding); //For some reason this is needed.
         Resize += HandleResizeEvent;
         Invalidate();
      }
      /// <summary>
      /// Handles the paint event
      /// </summary>
      /// <param name="sender">The control's sender</param>
      /// <param name="e">Base Paint args</param>
      private void HandlePaintEvent(object sender , PaintEventArgs e) {
         string label;
         if(!Visible) { return; }
         label = "";
         Graphics gfx = e.Graphics;
         Rectangle rect = ClientRectangle;
         // Shrink by one pixel so the right and bottom border lines fall inside the client area.
         rect.Width--;
         rect.Height--;
         gfx.Clear(Color.White); //Clear rectangle EACH TIME
         gfx.DrawRectangle(m_border, rect);
         // With one tick or none the cell size below would divide by zero, so only the empty frame
         // is drawn.
         if(m_colors == null || m_count <= 1 || m_labels == null || m_labels.Length != m_count) {
            return;
         }
         float minv = m_colors.MinValue;
         float maxv = m_colors.MaxValue;
         SizeF textSize;
         float value, barLength, labelHeight, voff, tickTop, cellWidth;
         PointF start;
         PointF end;
         RectangleF horzRect;
         Brush brush;
         float interval;
         Brush cellBrush;
         int idx;
         if(m_style == ColorBarStyle.Horizontal) { //Then, fill in the blanks.
            barLength = rect.Width - 2 * m_margin - 2 * m_padding;
            labelHeight = m_size.Height;
            voff = m_margin + m_padding;
            tickTop = m_margin + m_thick;
            cellWidth = barLength / (m_count - 1); //draw smooth square shading
            start = new PointF(voff, m_margin + m_thick / 2); //set
            end = new PointF(voff + barLength, m_margin + m_thick / 2);
            horzRect = new RectangleF(voff, m_margin, barLength, m_thick); //bounding rect
            if(m_type == 0) {
               if(m_colors.Type != ColorFillStyle.SingleColor) {
                  // The gradient runs end to start only when the ramp is reversed and the legend
                  // is not, so the drawn colors match the label order.
                  brush = m_colors.IsReverseLegend || !m_colors.IsReverse ? m_colors.LinearBrush(start, end) : m_colors.LinearBrush(end, start);
               } else {
                  brush = new SolidBrush(m_colors.SingleColor);
               }
               gfx.FillRectangle(brush, horzRect);
               brush.Dispose();
            } else {
               interval = m_interval;
               if(m_interval == 0) {
                  interval = (maxv - minv) / (m_count - 1);
               }
               idx = 0;
               // count ticks bound count-1 cells. Each cell takes the color at its upper edge, and
               // the last cell uses maxv so a truncated interval still reaches the top color.
               while(idx < m_count-1) { //discrete is colors.count - 1, e.g., if colors = 5, => [1,6) index solid colors, shaded on above, slightly less than first and last values are both drawn for below
                  value = minv + (idx + 1) * interval;
                  if(idx == m_count-2) {
                     value = maxv;
                  }
                  cellBrush = new SolidBrush(m_colors.Interpolate(value, false));
                  gfx.FillRectangle(cellBrush, new RectangleF(voff + cellWidth * idx, m_margin, cellWidth, m_thick));
                  cellBrush.Dispose();
                  idx++;
               }
            }
            gfx.DrawRectangle(m_pen, horzRect.X, horzRect.Y, horzRect.Width, horzRect.Height); //1pt border, black
            for(int tick = 0; tick < m_count; tick++) {
               voff = m_margin + m_padding + tick * cellWidth;
               gfx.DrawLine(m_pen, voff, tickTop, voff, tickTop + m_margin / 2);
               // With a reversed legend the labels are read from the end so the largest value sits
               // at the first tick.
               label = m_colors.IsReverseLegend ? m_labels[m_count - tick - 1] : m_labels[tick]; //if reverse, order label correctly
               gfx.DrawString(label, m_font, Brushes.Black, voff - m_size.Width / 2, tickTop + m_margin); //draw bottom box
            }
            textSize = gfx.MeasureString(m_title, m_caption);
            tickTop += 2 * m_margin + labelHeight;
            gfx.DrawString(m_title, m_caption, Brushes.Black, (rect.Width - textSize.Width) / 2, tickTop);
         } else {
            float labelWidth = m_size.Width;
            float barHeight = rect.Height - 2 * m_margin - 2 * m_padding;
            float tickLeft = m_margin + m_thick;
            float yoff = m_margin + m_padding;
            float cellHeight = barHeight / (m_count - 1);
            PointF bottom = new PointF(m_margin + m_thick / 2, yoff + barHeight);
            PointF top = new PointF(m_margin + m_thick / 2, yoff);
            RectangleF vertRect = new RectangleF(m_margin, yoff, m_thick, barHeight);
            if(m_type == 0) { 
               Brush fill; //make sure traversal is up or down accordingly
               if(m_colors.Type != ColorFillStyle.SingleColor) {
                  fill = m_colors.IsReverseLegend || !m_colors.IsReverse ? m_colors.LinearBrush(bottom, top) : m_colors.LinearBrush(top, bottom);
               } else {
                  fill = new SolidBrush(m_colors.SingleColor);
               }
               gfx.FillRectangle(fill, vertRect);
               fill.Dispose();
            } else {
               float vertInterval = m_interval;
               if(m_interval == 0) {
                  vertInterval = (maxv - minv) / (m_count - 1);
               }
               int cell = 1;
               // Cells are stacked from the bottom upward, so the cell at index n covers the band
               // below tick n.
               while(cell < m_count) {
                  value = minv + cell * vertInterval;
                  if(cell == m_count-1) {
                     value = maxv;
                  }
                  Brush stepBrush = new SolidBrush(m_colors.Interpolate(value, false));
                  gfx.FillRectangle(stepBrush, new RectangleF(m_margin, yoff + barHeight - cellHeight * cell, m_thick, cellHeight));
                  stepBrush.Dispose();
                  cell++;
               }
            }
            gfx.DrawRectangle(m_pen, vertRect.X, vertRect.Y, vertRect.Width, vertRect.Height);
            for(int tick = 0; tick < m_count; tick++) { //On VERTICAL, Draw left
               yoff = m_margin + m_padding + barHeight - tick * cellHeight;
               gfx.DrawLine(m_pen, tickLeft, yoff, tickLeft + m_margin, yoff);
               label = m_colors.IsReverseLegend ? m_labels[m_count - tick - 1] : m_labels[tick];
               textSize = gfx.MeasureString(label, m_font);
               // Labels are right-aligned against the widest label's width so their right edges
               // line up.
               gfx.DrawString(label, m_font, Brushes.Black, tickLeft + m_margin + labelWidth - textSize.Width, yoff - m_size.Height / 2); //draw right
            }
            textSize = gfx.MeasureString(m_title, m_caption);
            // The rotated caption is centred on this x, hence half its height is added to clear
            // the labels.
            tickLeft += 2 * m_margin + labelWidth + textSize.Height / 2; //NEEDS more clearance
            // Move the origin to the caption centre before rotating, so it turns about its own
            // middle and reads bottom to top.
            gfx.TranslateTransform(tickLeft, rect.Height / 2);
            gfx.RotateTransform(-90f);
            gfx.DrawString(m_title, m_caption, Brushes.Black, -(textSize.Width / 2), -(textSize.Height / 2)); //Draws the rotated caption
         }
      }
      /// <summary>
      /// Handles the resize event
      /// </summary>
      /// <param name="sender">The base control to send events over</param>
      /// <param name="e">Args form event.</param>
      private void HandleResizeEvent(object sender , EventArgs e) {
         if(!Visible) { return; }
         UpdateColorBar();
      }
      /// <summary>
      /// Handles the Mouse Down on the colorbar.  "Locks" and "unlocks" i.e., re-renders according to the origin if clicked.
      /// </summary>
      /// <param name="sender">The sender of teh event</param>
      /// <param name="e">The arguments from the mouse down.</param>
      private void OnMouseDown_event(object sender, MouseEventArgs e) { //THIS IS A TRUE MENU, CONTEXT BASED I.E., RIGHT CLICK. PROGRAMS CAN DO CLICK AND SHOW, BUT THEN MANUAL
         // Mode 0 is set before StartChange so a left drag starts from a known state; a right
         // click also opens the menu.
         m_mode = 0;
         StartChange(sender, e);
         if(e.Button == MouseButtons.Right) {
            m_menu.Show(this, e.Location);
         }
      }
      /// <summary>
      /// Handles the click event for menus
      /// </summary>
      /// <param name="sender">The sender of the event.</param>
      /// <param name="e">The event arguments</param>
      private void OnMenuClicked(object sender, EventArgs e) { //CONTEXT THINGS, BUT PARENT/SCRIPT CONTROL TO MATCH BACKGROUND
         // The Tag set in CreateMenu carries the id that picks the action.
         int i = Convert.ToInt32(((MenuItem)sender).Tag);
         switch(i) {
            case 1: //Settings. Bunch o Controls
               using (frmColorBarSettings frm = new frmColorBarSettings(this)) {
                  frm.ShowDialog();
               }
               return;
            case 2:       
            case 3: //for Control (rotation) and for setting manually (will be unchecked later)
               // Menu ids 2 and 3 map to style values 0 and 1, so this relies on Horizontal being
               // 0 and Vertical 1.
               Style = ((ColorBarStyle)(i - 2));
               UpdateColorBar();  //refreshes the colorbar with the new styles to resize
               return; //for each corresponding element.
            case 4: // Resizing event
               // Only this path grows the control to fit the caption; ordinary updates leave the
               // length as it is.
               UpdateColorBar(true);
               return;
            case 5:
               // Nothing in this control shows it again, so it has to be made visible from
               // outside.
               Visible = false; //When hidden via API, it MUST be re-set through
               return; //the menus/dropdown!
         }
      }
      /// <summary>
      /// Control for anchoring when the pane that is in view changes
      /// </summary>
      /// <param name="sender">The sender</param>
      /// <param name="e">The event arguments</param>
      public void AdjustAnchor(object sender, EventArgs e) {
         AdjustAnchor();
      } 
      /// <summary>
      /// Writes the "color bar" style of an ini file.  Parent calls
      /// </summary>
      /// <param name="fo">The IO Stream</param>
      /// <param name="Section">The section header to append BEFORE.  Controlled by panel</param>
      public override void WriteIniFile(StreamWriter fo, string Section) {
         // Keys match those in the IniFile overload so either writer yields a section that
         // ReadIniFile can load.
         fo.WriteLine("[{0}]", Section); //essentially header
         fo.WriteLine("Title=" + m_title); //Title
         fo.WriteLine("ColorBarStyle=" + (int)m_style); //Horiz or Vertical orientation
         fo.WriteLine("Format=" + m_format); //Format for display
         fo.WriteLine("BarThickness=" + m_thick); //Thickness of inside bar thick
         fo.WriteLine("Margin=" + m_margin); //Margin
         fo.WriteLine("NumberOfTicks=" + m_count); //Count value
         IniWriter.WriteFont(fo, "CaptionFont", m_caption); //Write title font
         IniWriter.WriteFont(fo, "ValueFont", m_font); //Write tick font
         IniWriter.WritePen(fo, "TickLine", m_pen); //Write Tick pen
         IniWriter.WritePen(fo, "BorderLine", m_border); //Write Border pen
      }
      /// <summary>
      /// Write the IniFile representation of a color bar
      /// </summary>
      /// <param name="fi">The inifile reference</param>
      /// <param name="Section">The section</param>
      /// <param name="Prefix">A prefix if needed</param>
      public override void WriteIniFile(IniFile fi, string Section, string Prefix = "") {
         fi.WriteString(Section, "Title", m_title);
         fi.WriteInteger(Section, "ColorBarStyle", (int)m_style);
         fi.WriteString(Section, "Format", m_format);
         fi.WriteFloat(Section, "BarThickness", m_thick);
         fi.WriteFloat(Section, "Margin", m_margin);
         fi.WriteInteger(Section, "NumberOfTicks", m_count);
         fi.WriteFont(Section, "CaptionFont", m_caption);
         fi.WriteFont(Section, "ValueFont", m_font);
         fi.WritePen(Section, "TickLine", m_pen);
         fi.WritePen(Section, "BorderLine", m_border);
      }
      /// <summary>
      /// Read the IniFile representation of a color bar
      /// </summary>
      /// <param name="fi">The inifile reference</param>
      /// <param name="Section">The section</param>
      /// <param name="Prefix">A prefix if needed</param>
      public override void ReadIniFile(IniFile fi, string Section, string Prefix = "") {
         // Fields are set directly, skipping the property setters, so only the single
         // UpdateColorBar at the end does the rebuild.
         m_style = (ColorBarStyle)fi.ReadInteger(Section, "ColorBarStyle", 0);
         m_format = fi.ReadString(Section, "Format", "F2");
         m_thick = (float)fi.ReadFloat(Section, "BarThickness", 25); //shouldn't matter really, it gets set afterwards.
         m_margin = (float)fi.ReadFloat(Section, "Margin", 8);
         // A saved count of 0 or 1 is read as is; the paint handler then draws only the frame.
         m_count = fi.ReadInteger(Section, "NumberOfTicks", 5);
         m_caption = fi.ReadFont(Section, "CaptionFont");
         m_font = fi.ReadFont(Section, "ValueFont");
         m_pen = fi.ReadPen(Section, "TickLine", null);
         m_border = fi.ReadPen(Section, "BorderLine", null);
         UpdateColorBar(); //Match the script dimensions
      }
      /// <summary>
      /// Vestigial Defect-clean code.  Clears the container, if missed.
      /// </summary>
      /// <param name="disposing">if should dispose</param>
      protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                  components.Dispose();
            }
            base.Dispose(disposing);
      }
      /// <summary>
      /// Initializes the components
      /// </summary>
      private void InitializeComponent() {
         this.SuspendLayout();
         // 
         // ColorBar
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "ColorBar";
         this.Size = new System.Drawing.Size(133, 215);
         this.ResumeLayout(false);
      }

      /// <summary>
      /// Container member for the controls.  Not touched here.
      /// </summary>
      private System.ComponentModel.IContainer components = null; //required controls do not use 
      public bool IsUpdated; //Flag for known update state => array dependant 
   }}
