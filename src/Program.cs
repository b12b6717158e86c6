/*
 * Parses the command-line arguments into a source file, a picklist format, a hex or decimal flag,
 * and output, report and log paths, then runs a conversion through DBCFile or opens a window. The
 * number of arguments decides which ones are read. GetPCKType maps the second argument to a code,
 * and codes above 10 mean decimal IDs. After parsing, a lone "SSC" opens the map window and a
 * non-empty log path converts and writes a log with no window. Otherwise the conversion runs and a
 * summary window appears only when it reports errors, and with no arguments the main window opens.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DBC2PCK
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Holds the picklist code from GetPCKType, brought down to 1 through 5 once the
			// decimal offset of 10 is removed; 4 is used when no format argument is given.
			int CRBFormat = 0;

			string PrimaryPCKPath = "";
			string ReportPath     = "";
			string LoggingPath    = "";


			// Message IDs are written in hexadecimal unless a format code above 10 turns this off.
			bool UsingHexFormat   = true;
			bool UsingAppendMode  = false;

            Int32 argLen = args.Length;
			if (argLen > 0)
			{
				//this is not a GUI conversion, parse args to find the right strings and booleans
				try
				{
					// Arguments are positional: source file, format code, output path (or
					// "autoname", or a path prefixed with "APND:"), report path, log path; only
					// the count decides which of them are read.
					switch (argLen)
					{
						case 1: //like: "123.dbc"
							if (args[0] == "SSC")
							{
								PrimaryPCKPath   = args[0];
								break;	//this is the Single Signal Calculator
							}

							CRBFormat        = DBC2PCK.STDENHType;
							// The extension is cut at the last dot, so "car.dbc" becomes
							// "car.11LST"; a name with no dot passes -1 to Remove, which throws,
							// and that lands in the catch below as an input error.
							PrimaryPCKPath   = args[0].Remove(args[0].LastIndexOfAny(".".ToCharArray())) + ".11LST";
							ReportPath       = "";
							LoggingPath      = "";
							UsingHexFormat   = true;
							break;
						case 2: //like: "123.dbc1DBC" or "123.dbc1"
							CRBFormat = GetPCKType(args[1]);
							// Codes 11 to 15 are the decimal versions of 1 to 5: "DGPK" gives 15,
							// which becomes format 5 with decimal IDs and a .GPK output.
							if (CRBFormat > 10)
							{
								UsingHexFormat  = false;
								CRBFormat		-= 10;
							}
							else
							{
								UsingHexFormat  = true;
							}

							{
								string ConvertWorkingPath = args[0].Remove(args[0].LastIndexOfAny(".".ToCharArray()));
								// Formats 1 and 4 share the .11LST extension; because GetPCKType
								// only yields 1 to 5 or 11 to 15, one of these branches always
								// sets the path.
								if (CRBFormat == DBC2PCK.StandardType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".11LST";
								}
								if (CRBFormat == DBC2PCK.ExtendedType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".29LST";
								}
								if (CRBFormat == DBC2PCK.CRBasicType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".PCK";
								}
                                if (CRBFormat == DBC2PCK.STDENHType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".11LST";
								}
                                if (CRBFormat == DBC2PCK.EditorType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".GPK";
								}
							}

							ReportPath       = "";
							LoggingPath      = "";

							break;
						case 3: //like: "123.dbc2DBC.11LST" or "123.dbc2DBC.11LST.txt" or "123.dbc2DBC.autoname" or "123.dbc2DBC.APND:123.11LST"

							CRBFormat = GetPCKType(args[1]);
							if (CRBFormat > 10)
							{
								UsingHexFormat  = false;
								CRBFormat		-= 10;
							}
							else
							{
								UsingHexFormat  = true;
							}

							// autoname builds the output and report names from the source name and
							// also sets a log file in the working directory, so this form always
							// takes the logging branch below rather than showing a window.
							if (args[2] == "autoname")
							{
								string ConvertWorkingPath = args[0].Remove(args[0].LastIndexOfAny(".".ToCharArray()));
								if (CRBFormat == DBC2PCK.StandardType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".11LST";
								}
								if (CRBFormat == DBC2PCK.ExtendedType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".29LST";
								}
								if (CRBFormat == DBC2PCK.CRBasicType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".PCK";
								}
                                if (CRBFormat == DBC2PCK.STDENHType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".11LST";
								}
                                if (CRBFormat == DBC2PCK.EditorType)
								{
									PrimaryPCKPath = ConvertWorkingPath + ".GPK";
								}

								ReportPath       = ConvertWorkingPath + ".txt";
								LoggingPath      = "stdout.txt";
							}
							else
							{
								PrimaryPCKPath = args[2];
								// A leading "APND:" is stripped from the path and switches the
								// conversion to appending to an existing picklist.
								if(PrimaryPCKPath.StartsWith("APND:"))
								{
									UsingAppendMode  = true;
									PrimaryPCKPath   = PrimaryPCKPath.Substring("APND:".Length);
								}
								ReportPath       = "";
								LoggingPath      = "";
							}

							break;
						case 4:
							CRBFormat = GetPCKType(args[1]);
							PrimaryPCKPath = args[2];
							ReportPath = args[3];
							if (PrimaryPCKPath.StartsWith("APND:"))
							{
								UsingAppendMode  = true;
								PrimaryPCKPath   = PrimaryPCKPath.Substring("APND:".Length);
							}
							LoggingPath  = "";
							if (CRBFormat > 10)
							{
								UsingHexFormat  = false;
								CRBFormat		-= 10;
							}
							else
							{
								UsingHexFormat  = true;
							}

							break;
						case 5:
							CRBFormat      = GetPCKType(args[1]);
							PrimaryPCKPath = args[2];
							ReportPath     = args[3];
							LoggingPath    = args[4];
							if (PrimaryPCKPath.StartsWith("APND:"))
							{
								UsingAppendMode  = true;
								PrimaryPCKPath   = PrimaryPCKPath.Substring("APND:".Length);
							}
							if (CRBFormat > 10)
							{
								UsingHexFormat = false;
								CRBFormat	   -= 10;
							}
							else
							{
								UsingHexFormat = true;
							}
							break;

                        // Six or more arguments fall back to the one-argument behavior, ignoring
                        // everything after the source file.
                        default:
                            CRBFormat = DBC2PCK.STDENHType;
                            PrimaryPCKPath  = args[0].Remove(args[0].LastIndexOfAny(".".ToCharArray())) + ".11LST";
                            ReportPath      = "";
                            LoggingPath     = "";
                            UsingHexFormat  = true;
                            break;
					}

				}
				catch(Exception ParseError) {
					//show the parsing errors
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Any exception during parsing ends here, including a source name with no dot;
                    // the window lists each argument and the exception, and Application.Run blocks
                    // until it is closed.
                    frmConvSummary frmConvSummaryExcept = new frmConvSummary();
                    frmConvSummaryExcept.Text = "DBC Conversion Errors -- v" + Application.ProductVersion;
					frmConvSummaryExcept.Summary = "--- Input parameter error(s) --- \r\n\r\nArguments given : \r\n";
					for(int i=0; i<args.Length; i++) {
						frmConvSummaryExcept.Summary +=  "Argument #" + (i+1) + ": " + args[i] + "\r\n";
					}
					frmConvSummaryExcept.Summary += "\r\nException:\r\n" + ParseError.ToString();


                    Application.Run(frmConvSummaryExcept);
					return;
				}

				
				// SSC is only recognised as a single argument, and the source path is not used in
				// this mode.
				if (PrimaryPCKPath == "SSC")
				{
					//this is the Single Signal Calculator, show its window
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new VisFrameMap());
					return;

				}

				if (LoggingPath != "")
				{
					// The second argument makes the writer append to an existing log and create a
					// new file otherwise, so repeated runs pile up entries in the same log.
					StreamWriter LogFile = new StreamWriter (LoggingPath, File.Exists(LoggingPath));
					try {
                        LogFile.WriteLine("");
                        LogFile.WriteLine("--DBC2PCK v" + Application.ProductVersion + "--");
						LogFile.WriteLine("*** Beginning picklist conversion : " + DateTime.Now.ToString() + "***");
                        LogFile.WriteLine("                          Source DBC is : " + args[0]);
						LogFile.WriteLine(" Picklist type(1:Std,2:Enh,3:CRB,4:IDD,5:GPK) : " + CRBFormat.ToString());
                        LogFile.WriteLine("        Use Hexadecimal for Message IDs : " + UsingHexFormat.ToString());
                        string ConvertWorkingPath = "";
                        string ConvertWorkingPathExt = "";
                        // The object's error, warning, ID-width and message-count properties are
                        // read right after construction, with no other call in between, so the
                        // constructor is what produces the results logged below.
                        var cvtFile = new DBCFile(args[0], CRBFormat, PrimaryPCKPath, ReportPath, Application.ProductVersion, UsingHexFormat, UsingAppendMode, new object(), new EventArgs());
                        if (CRBFormat == DBC2PCK.STDENHType)
                        {
                            // For format 4 the log names up to three files from one base:
                            // "out.11LST" is logged as "out.PCK", plus "out.11LST" when Has11bIDs
                            // is set and "out.29LST" when Has29bIDs is set.
                            ConvertWorkingPath = PrimaryPCKPath.Remove(PrimaryPCKPath.LastIndexOfAny(".".ToCharArray()));
                            ConvertWorkingPathExt = PrimaryPCKPath.Substring(PrimaryPCKPath.LastIndexOfAny(".".ToCharArray()));
                            if (ConvertWorkingPathExt == ".11LST")
                            {
                                ConvertWorkingPathExt = ".PCK";
                            }
                            if (ConvertWorkingPathExt == ".29LST")
                            {
                                ConvertWorkingPathExt = ".PCK";
                            } 
                            LogFile.WriteLine("               Output Picklist (PCK) is : " + ConvertWorkingPath + ConvertWorkingPathExt);
                            if (cvtFile.Has11bIDs)
                            {
                                LogFile.WriteLine("            Output Picklist (11-bit) is : " + ConvertWorkingPath + ".11LST");
                            }
                            if (cvtFile.Has29bIDs)
                            {
                                LogFile.WriteLine("            Output Picklist (29-bit) is : " + ConvertWorkingPath + ".29LST");
                            }
                        } 
                        else
                        {
                            LogFile.WriteLine("                     Output Picklist is : " + PrimaryPCKPath);
                        }

                        LogFile.WriteLine("                         Report file is : " + ReportPath);
						LogFile.WriteLine("                Processing output is in : " + LoggingPath);
						if (cvtFile.ConvertErrors != "") {
							LogFile.WriteLine("  -- Conversion Error(s) --\r\n" + (cvtFile.ConvertErrors));
						}
						if (cvtFile.ConvertWarnings != "") {
							LogFile.WriteLine("  -- Conversion Warnings(s) --\r\n" + (cvtFile.ConvertWarnings));
						}


						LogFile.WriteLine("\r\n -- " + cvtFile.NumDBCMsg + " message(s) processed --");
						LogFile.WriteLine("*** Conversion Complete : " + PrimaryPCKPath + " ***");
					} catch (Exception LogError) {
						// Exceptions from the conversion or from the path handling above are
						// written into the log instead of being shown, and the log is still closed
						// afterwards.
						LogFile.WriteLine("*** Errors During Conversion : ***");
						LogFile.WriteLine(LogError.ToString());
					}
					LogFile.Close();

					// Logging mode never opens a window, even when the conversion reports errors.
					return;
				}

				//if not the logging mode, nor the SSC mode, try the regular mode
				var file = new DBCFile(args[0], CRBFormat, PrimaryPCKPath, ReportPath, Application.ProductVersion, UsingHexFormat, UsingAppendMode, new object(), new EventArgs());

				// Only a non-empty error string opens the summary; warnings alone end the run
				// without any output on screen.
				if (file.ConvertErrors != "")
				{
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    frmConvSummary ConvErrs = new frmConvSummary()
                    {
                        Text = "DBC Conversion Errors -- v" + Application.ProductVersion,
                        Summary = "Errors or Warnings during the conversion of " + args[0] + ":\r\n\r\n" + file.ConvertErrors
                    };

                    Application.Run(ConvErrs);
					return;
				}
			}
			else
			{

                //show the GUI
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmDBC2PCK());


			}

            return;
		}

      

		/// <summary>
		/// Maps the format argument, given as a number or a name, to 1 through 5, or to 11 through
		/// 15 for the decimal forms with a leading "D" or "1"; Main subtracts 10 from the latter
		/// and clears hex mode.
		/// </summary>
		private static int GetPCKType(string thePCKArgString)
		{
			switch (thePCKArgString)
			{
				case "1":
					return 1;
				case "2":
					return 2;
				case "3":
					return 3;
				case "4":
					return 4;
                case "5":
                    return 5;
				case "11":
					return 11;
				case "12":
					return 12;
				case "13":
					return 13;
				case "14":
					return 14;
                case "15":
                    return 15;
				case "Std":
					return 1;
				case "Enh":
					return 2;
				case "CRB":
					return 3;
				case "IDD":
					return 4;
                case "GPK":
                    return 5;
				case "DStd":
					return 11;
				case "DEnh":
					return 12;
				case "DCRB":
					return 13;
				case "DIDD":
					return 14;
                case "DGPK":
                    return 15;
                // Any string that matches no case exactly, including wrong letter case such as
                // "std" or an empty string, yields 4, which Main treats as format 4 with
                // hexadecimal IDs.
                default: //IDD decimal if no match found
					return 4;
			}

		}


	}
}
