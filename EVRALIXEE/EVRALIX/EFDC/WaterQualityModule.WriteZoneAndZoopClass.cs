/*
 * Writes two text input files for the water quality model from values already in memory: the
 * per-zone kinetic rates held in KineticZones, and the per-zone grazing, metabolism and predation
 * rates of each active zooplankton class in m_model.ZoopModule. Both methods follow the same
 * pattern. Each builds the path inside the folder it is given, sets the extension, lowercases the
 * file name and opens a StreamWriter that overwrites any existing file. It then writes header
 * lines and one row per parameter: a prefixed label, then NWQZ values with a separator between
 * neighbouring zones. Nothing is written back to the model, and any exception is printed with
 * Constants.ErrorPrefix and rethrown.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC {
	public partial class WaterQualityModule : WCTransportModule<WaterQualityClass> {
		/// <summary>
		/// Writes the per-zone kinetic rate file: rows 0 to 10 of KineticZones, one line per row
		/// with one value per zone. Any exception is caught, reported to the console and then
		/// rethrown, so the caller is told the write failed.
		/// </summary>
		private void Write_WQZone(string fileName, Constants.InputFormat fileType = Constants.InputFormat.EEMS10) {
			// The fileName argument is used as a folder, and the fixed file name from
			// StringDecryptor.Get is joined onto it.
			string filePath = Path.Combine(fileName, StringDecryptor.Get(1424425023 ^ 1424796463));
			try {
				Console.WriteLine(StringDecryptor.Get(unchecked(-(1394420997)) ^ -1393990399));
				WaterQualityModule waterQuality = m_model.WQModule;
				PhytoplanktonModule phytoModule = m_model.PhytoModule;
				string s0 = StringDecryptor.Get(527848753 ^ 527498993);
				// s1 is s0 written twice; rows in this file are prefixed with either s0 or s1.
				string s1 = s0 + s0;
				string s2 = s0 + s1;
				string s3 = s1 + s1;
				// The extension is replaced and the file name lowercased; the case of the
				// folder passed in is kept.
				filePath = Path.ChangeExtension(filePath, StringDecryptor.Get(995032106 ^ 994910634));
				filePath = Utilities.LowerFileName(filePath);
				// The second argument, false, truncates an existing file instead of appending to
				// it. The encoding is looked up by the name StringDecryptor.Get returns, so an
				// unknown name throws before anything is written.
				using (StreamWriter outputFile = new StreamWriter(filePath, false, System.Text.Encoding.GetEncoding(StringDecryptor.Get(2131573345 ^ -1795189775 ^ -336238512)))) {
					outputFile.WriteLine(StringDecryptor.Get(unchecked(-(-1128854551)) ^ 1129226721));
					outputFile.WriteLine(s0 + StringDecryptor.Get(unchecked(-(-802676743)) ^ 803140569));

					outputFile.Write(s1 + StringDecryptor.Get(-753834057 ^ 2076477289 ^ -1461823248));
					// Each kinetic row has this same shape, and only the KineticZones row index
					// changes, from 0 to 10. KineticZones must therefore have at least 11 rows and
					// NWQZ columns, or indexing throws and the catch below runs.
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(unchecked(1189073019 + 299803130) ^ 1488879461), KineticZones[0, zone]);
						// The separator goes only between values. For NWQZ = 3 the row is v0,
						// separator, v1, separator, v2, then the line ending. With NWQZ = 0 the
						// row holds only its prefix and label.
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(-1265281856 << 4 ^ 1230203968));
						}
					}
					// Ends the row opened by the Write calls above, so the next label starts on a
					// new line.
					outputFile.WriteLine(StringDecryptor.Get(~-2130192606 ^ 2129891517));
					outputFile.Write(s1 + StringDecryptor.Get(unchecked(1243022969 + -291405253) ^ 951267550));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(unchecked(1004306901 + -166119206) ^ 838186943), KineticZones[1, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(-564937786 ^ -564814970));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(1543412711 ^ 1542792071));
					outputFile.Write(s1 + StringDecryptor.Get(2131573345 ^ -1795189775 ^ -335998672));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(unchecked(1262018005 - 1646246638) ^ -384225289), KineticZones[2, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(1381170779 ^ 1381293595));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(995032106 ^ 994395210));
					outputFile.Write(s1 + StringDecryptor.Get(1947294410 ^ -1481966143 ^ -743432233));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(-1372840115 << 1 ^ 1549284234), KineticZones[3, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(87534535 ^ 87133063));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(703875731 ^ 704639731));
					// Section lines like this one are written with WriteLine and the s0 prefix,
					// while the value rows under them use the s1 prefix, except rows 4 and 7,
					// which use s0.
					outputFile.WriteLine(s0 + StringDecryptor.Get(unchecked(-(-1128854551)) ^ 1129263105));
					outputFile.Write(s0 + StringDecryptor.Get(-715007528 ^ -714448682));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(993408909 ^ 993409693), KineticZones[4, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(~204069436 ^ -204470909));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(unchecked(926649025 + -1612466031) ^ -686490830));
					outputFile.WriteLine(s0 + StringDecryptor.Get(1424425023 ^ 1424891495));
					outputFile.Write(s1 + StringDecryptor.Get(~129881141 ^ -129396066));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(-1735819957 ^ -1735823269), KineticZones[5, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(-667032687 ^ 1318815818 ^ -1767879781));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(-2130204973 ^ -2129912141));
					outputFile.Write(s1 + StringDecryptor.Get(-628761013 ^ -628201525));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(-111779355 ^ -111776523), KineticZones[6, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(527848753 ^ 527463793));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(unchecked(-(621508173)) ^ -620810139));
					outputFile.WriteLine(s0 + StringDecryptor.Get(-942801692 << 5 ^ -105359210));
					outputFile.Write(s0 + StringDecryptor.Get(902842452 ^ 903606666));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(946153512 << 5 ^ 212142096), KineticZones[7, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(unchecked(-(142190750)) ^ -142575838));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(-1077998522 ^ -1078676442));
					outputFile.WriteLine(s0 + StringDecryptor.Get(-973872551 >> 3 ^ -122199223));
					outputFile.Write(s1 + StringDecryptor.Get(1396931732 ^ 1397278372));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(-973872551 >> 3 ^ -121736869), KineticZones[8, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(-1662272793 ^ -1662149977));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(-1717593296 ^ 1486974028 ^ -1053470948));
					outputFile.Write(s1 + StringDecryptor.Get(-289089772 ^ -288395940));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(2130271355 ^ 2130268523), KineticZones[9, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(2130271355 ^ 2130672699));
						}
					}
					outputFile.WriteLine(StringDecryptor.Get(unchecked(-1503228310 - 337923221) ^ -1840645707));
					outputFile.Write(s1 + StringDecryptor.Get(87534535 ^ 87822759));
					for (int zone = 0; zone < NWQZ; zone++) {
						outputFile.Write(StringDecryptor.Get(unchecked(-(36108237)) ^ -36109021), KineticZones[10, zone]);
						if (zone < NWQZ - 1) {
							outputFile.Write(StringDecryptor.Get(unchecked(1189073019 + 299803130) ^ 1488474677));
						}
					}
					// Closes the last value row, then the closing lines follow, before the using
					// block flushes and disposes the writer.
					outputFile.WriteLine(StringDecryptor.Get(-1565907339 ^ -1566466141));
					outputFile.WriteLine(s0 + StringDecryptor.Get(-1130842100 >> 6 ^ -17718574));
					outputFile.WriteLine(StringDecryptor.Get(755366490 ^ 755382888));
				}
			} catch (Exception ex) {
				// If the writer was already open, the lines written before the failure stay in the
				// file, because disposing the writer still flushes them.
				Console.WriteLine(Constants.ErrorPrefix + StringDecryptor.Get(unchecked(1004306901 + -166119206) ^ 838729945) + ex.Message);
				// Rethrowing keeps the original stack trace, so the caller still sees the failure
				// after the console message.
				throw;
			}
		}

		/// <summary>
		/// Writes one block per active zooplankton class into a file in the given folder. Inactive
		/// classes are skipped without leaving a gap in the numbering, and exceptions are printed
		/// and rethrown as in Write_WQZone.
		/// </summary>
		private void Write_ZoopClass(string fileName, Constants.InputFormat fileType = Constants.InputFormat.EEMS10) {
			string filePath = Path.Combine(fileName, StringDecryptor.Get(1424425023 ^ 1424796519));
			try {
				Console.WriteLine(StringDecryptor.Get(-667032687 ^ 1318815818 ^ -1766993557));
				WaterQualityModule waterQuality = m_model.WQModule;
				ZooplanktonModule zoop = m_model.ZoopModule;

				// The extension is replaced first and the file name is lowercased after it, the
				// same order Write_WQZone uses.
				filePath = Path.ChangeExtension(filePath, StringDecryptor.Get(unchecked(-(-1951455934)) ^ 1951598398));
				filePath = Utilities.LowerFileName(filePath);
				ZooplanktonClass TempClass = null;
				string s0 = StringDecryptor.Get(-402020454 ^ -401666982);
				string s1 = s0 + s0;
				string s2 = s0 + s1;
				string s3 = s1 + s1;
				using (StreamWriter outputFile = new StreamWriter(filePath, false, System.Text.Encoding.GetEncoding(StringDecryptor.Get(unchecked(1004306901 + -166119206) ^ 837974895)))) {
					// ict counts only the classes written so far, so the number written for each
					// block is 1-based and has no gaps.
					int ict = 0;
					outputFile.WriteLine(StringDecryptor.Get(2130271355 ^ 2130643341));
					outputFile.WriteLine(s0 + StringDecryptor.Get(~-1144502855 ^ 1144783008));
					// Every entry of zoop.Classes up to NZOOP is read, so each one must be
					// non-null for IsActive to be read.
					for (int iz = 0; iz < zoop.NZOOP; iz++) {
						TempClass = zoop.Classes[iz];
						// For example, with classes 0 inactive, 1 active and 2 active, class 1 is
						// written as number 1 and class 2 as number 2.
						if (TempClass.IsActive) {
							outputFile.WriteLine(s0 + StringDecryptor.Get(unchecked(1024178455 - 1987982814) ^ -963914033));
							// WriteLine with an argument treats the text from StringDecryptor.Get
							// as a composite format string, and the class name fills its
							// placeholder.
							outputFile.WriteLine(s1 + StringDecryptor.Get(2131573345 ^ -1795189775 ^ -335827132), TempClass.Name);
							outputFile.WriteLine(s1 + StringDecryptor.Get(1004576597 ^ 1005266007), ict + 1);
							outputFile.WriteLine(s1 + StringDecryptor.Get(unchecked(1262018005 - 1646246638) ^ -384656957));
							outputFile.Write(s1 + StringDecryptor.Get(703875731 ^ 704639435));
							// Each of the three per-zone arrays on the class must hold at least
							// NWQZ entries. Values are separated only between zones, as in the
							// kinetic rows.
							for (int zone = 0; zone < NWQZ; zone++) {
								outputFile.Write(StringDecryptor.Get(-78597962 >> 4 ^ -4913637), TempClass.max_grazing_ration_zn[zone]);
								if (zone < NWQZ - 1) {
									outputFile.Write(StringDecryptor.Get(-564937786 ^ -564814970));
								}
							}
							outputFile.WriteLine(StringDecryptor.Get(91990982 ^ 91231142));
							outputFile.Write(s1 + StringDecryptor.Get(unchecked(679318654 + -360028858) ^ 319570504));
							for (int zone = 0; zone < NWQZ; zone++) {
								outputFile.Write(StringDecryptor.Get(1381170779 ^ 1381167947), TempClass.metabolism_rate_zn[zone]);
								if (zone < NWQZ - 1) {
									outputFile.Write(StringDecryptor.Get(2130271355 ^ 2130672699));
								}
							}
							outputFile.WriteLine(StringDecryptor.Get(unchecked(313918051 + 1404598871) ^ 1717945562));
							outputFile.Write(s1 + StringDecryptor.Get(2131573345 ^ -1795189775 ^ -335998422));
							for (int zone = 0; zone < NWQZ; zone++) {
								outputFile.Write(StringDecryptor.Get(-78597962 >> 4 ^ -4913637), TempClass.predation_rate_zn[zone]);
								if (zone < NWQZ - 1) {
									outputFile.Write(StringDecryptor.Get(-78597962 >> 4 ^ -5035189));
								}
							}
							outputFile.WriteLine(StringDecryptor.Get(1424425023 ^ 1424799839));
							outputFile.WriteLine(s1 + StringDecryptor.Get(-276598196 >> 3 ^ -34361733));
							outputFile.WriteLine(s0 + StringDecryptor.Get(1396931732 ^ 1397012610));
							// Incremented only inside the IsActive branch, so inactive classes do
							// not advance the written number.
							ict++;
						}
					}
					// The closing lines are written even when no class is active, so the file then
					// holds only the header and these lines.
					outputFile.WriteLine(s0 + StringDecryptor.Get(unchecked(926649025 + -1612466031) ^ -686491004));
					outputFile.WriteLine(StringDecryptor.Get(-78597962 >> 4 ^ -4797639));
				}
			} catch (Exception ex) {
				// Same report-and-rethrow handling as Write_WQZone, with this method's own message
				// text.
				Console.WriteLine(Constants.ErrorPrefix + StringDecryptor.Get(902842452 ^ 903607218) + ex.Message);
				throw;
			}
		}
	}
}
