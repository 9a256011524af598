/*
 * Loads a COMTRADE recording. The constructor finds the .cfg file and a .dat, .DAT or .d00 data
 * file, reads every cfg line into a list and, when ComtradeReader.fIncludeDAT is set, decodes the
 * data files into text lines of comma-separated fields. The getters read single cfg fields. Rows
 * after the channel definitions are found by adding the channel count, and for later rows also the
 * sample-rate count, to a base offset, so they all rely on the counts row.
 * GetChannelDataSampleBased splits the stored data lines into time stamps and sample strings.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;

namespace DRAVEVIO.PCM.REF542plus.CR.DataProvider
{
	public class ComtradeDataProvider
	{
		//--------------------------------------------------------------------
		//	fields
		//--------------------------------------------------------------------

		private string				fCfgFileName = "";
		private string				fDatFileName = "";
		
		//contains cfg lines
		private ArrayList			fCfgData = null;

		//contains time + sample data
		private ArrayList			fDatData = null;

		//contains header data.
		private HeaderData          fHeaderData = null;


		//--------------------------------------------------------------------
		//	properties
		//-------------------------------------------------------------------- 
		public HeaderData HeaderData{get{return fHeaderData;}}


		//--------------------------------------------------------------------
		//	constructors
		//-------------------------------------------------------------------- 
		public ComtradeDataProvider(string comtradeFilePath, string comtradeFileName, HeaderData headerData)
		{
			// Path and name are joined directly, so comtradeFilePath must already end with a
			// directory separator. The lower-case extension is tried before the upper-case one.
			string cfgName = comtradeFilePath + comtradeFileName+".cfg";
			//the relay names its files in upper case (RE001.CFG, RE001.DAT)
			if (File.Exists(cfgName) == false) cfgName = comtradeFilePath + comtradeFileName+".CFG";

			//cfg file must always exist
			if (File.Exists(cfgName) == false) 
				throw new System.ApplicationException("Comtrade config file (<filename>.cfg) does not exist: "+cfgName+".");

			//check if .dat file exist if not try .d00
			string datName = comtradeFilePath + comtradeFileName+".dat";
			// Data files are looked up in the order .dat, .DAT, then .d00. The exception is raised
			// only when none exists, and its message shows the last name tried.
			if (File.Exists(datName) == false) datName = comtradeFilePath + comtradeFileName+".DAT";
			if (File.Exists(datName) == false)
			{
				datName = comtradeFilePath + comtradeFileName+".d00";
				if (File.Exists(datName) == false )
				{
					throw new System.ApplicationException("Comtrade data file (<filename>.dat) does not exist: "+datName+".");
				}
			}     

			// The names must be stored before ReadConfigFile, which opens fCfgFileName. The cfg
			// lines must be loaded before GetDataFileEncoding, which reads them.
			fCfgFileName = cfgName;
			fDatFileName = datName;
            fCfgData = ReadConfigFile();
			if(ComtradeReader.fIncludeDAT == true)
			{
				DatFileEncoding dfme = GetDataFileEncoding();
				// The name without extension is passed so that the numbered parts .d00, .d01 and
				// so on can be built from it.
				fDatData = ReadDataFile(dfme,comtradeFilePath + comtradeFileName);
			}
			else
			{
				fDatData = null;
			}

        
			// headerData may be null; AnalogueChannel checks for that before mapping channel
			// numbers.
			fHeaderData = headerData;
		}

		public enum DatFileEncoding {Ascii, Binary}



		//--------------------------------------------------------------------
		//	public methodes
		//-------------------------------------------------------------------- 

        private DatFileEncoding GetDataFileEncoding()
		{
			// The encoding row comes after one cfg line per channel and one per sample rate, so
			// both counts are added to the fixed offset; for example, 6 channels and 2 rates move
			// it 8 rows down. Any value other than "binary", compared case-insensitively, is
			// treated as ASCII.
			int i = ComtradeConstants.CFG_OFFSET_ROW_DatDataEncoding /*1 + 5*/ + GetNumberOfChannels() + GetNumberOfSampeRates();
			string val = (string)fCfgData[i];

			if (val.ToUpper() == DatFileEncoding.Binary.ToString().ToUpper())
				return DatFileEncoding.Binary;
			else
				return DatFileEncoding.Ascii;
		}

        /// <summary>
        /// Reads the encoding row again on every call; the result is not cached.
        /// </summary>
        public bool IsDatFileAsciiEncoded()
		{
			if (GetDataFileEncoding() == DatFileEncoding.Ascii) return true;
			else return false;
		}

		public int GetNumberOfChannels()
		{
			// The counts row has the form total, analogue count with suffix A, binary count with
			// suffix D. Field 0 is the total, so "6,4A,2D" yields 6.
			string s = (string) fCfgData[ComtradeConstants.CFG_OFFSET_ROW_NumberAndTypeOfChannels];
            char[] sp = {','};
            string[] ss = s.Split(sp);
			int value = Convert.ToInt32(ss[0]);
			return value;
		}

		public int GetNumberOfAnalogueChannels()
		{
			string s = (string) fCfgData[ComtradeConstants.CFG_OFFSET_ROW_NumberAndTypeOfChannels];
            char[] sp = {','};
            string[] ss = s.Split(sp);
			string a = ss[1];
			// Drops the trailing type letter before parsing, so "4A" becomes "4".
			a = a.Remove(a.Length-1,1);
			int value = Convert.ToInt32(a);
			return value;
		}

		/// <summary>
		/// Converts the last listed sample rate in Hz into a sample period in whole microseconds by
		/// integer division: 1000 Hz gives 1000 and 3000 Hz gives 333. The rate field must be
		/// integer text for Convert.ToInt32, and a rate of 0 throws DivideByZeroException.
		/// </summary>
		public int GetTimeStamp()
		{
			int nosr = GetNumberOfSampeRates();
			//index to 1. sample rate in cfg file + (nosr-1) => last sample rate index
			string intstr =GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_SampleRateInfo+GetNumberOfChannels()+nosr-1,ComtradeConstants.CFG_OFFSET_COL_SampleRate);
			return 1000000/Convert.ToInt32(intstr);
		}

        

		public int GetNumberOfBinaryChannels()
		{
            // Takes the binary count field, for example "2D", and strips its last character.
            string s = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_NumberAndTypeOfChannels,ComtradeConstants.CFG_OFFSET_COL_NumberOfBinaryChannels);
            s = s.Remove(s.Length-1,1);
			int value = Convert.ToInt32(s);
			return value;
		}

		public int GetNumberOfSampeRates()
		{
			// The sample-rate count row follows the channel definition rows, so the channel count
			// is added to its offset.
			string intstr = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_NumberOfSampleRates+GetNumberOfChannels(),ComtradeConstants.CFG_OFFSET_COL_NumberOfSampleRates);
			int value = Convert.ToInt32(intstr);
			return value;
		}

		/// <summary>
		/// Splits the given cfg row on commas and returns one field. A column past the end of the
		/// row gives null instead of throwing, while a row past the end of the list fails in the
		/// ArrayList indexer.
		/// </summary>
		private string GetConfigData(int rowNo, int colNo)
		{
			try
			{
				string s =  (string) fCfgData[rowNo];
                char[] sp = {','};
                string[] ss = s.Split(sp);
				if ((ss.Length-1) < colNo) return null;
				string value = ss[colNo];
				return value;
			}
			catch(Exception e)
			{
				throw e;
			}
		}


		//--------------------------------------------------------------------
		//	1. line
		//--------------------------------------------------------------------
		public string GetStationName()
		{
			string value = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_StationNameIdAndRevYear,ComtradeConstants.CFG_OFFSET_COL_StationName);
			return value;
		}

		public string GetRecordingDeviceID()
		{
			string value = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_StationNameIdAndRevYear,ComtradeConstants.CFG_OFFSET_COL_RecordingDeviceID);
			return value;
		}

		/// <summary>
		/// A first line with no revision year field, or an empty one, is taken as 1991. That value
		/// later selects month-first dates and a time multiplier of 1.
		/// </summary>
		public int GetComtradeRevisionYear()
		{
			string newValue;
			string oldValue = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_StationNameIdAndRevYear,ComtradeConstants.CFG_OFFSET_COL_ComtradeRevisionYear);
			if (oldValue == null || oldValue.Length == 0) newValue = "1991";
			else newValue = oldValue;
			int value = Convert.ToInt32(newValue);
			return value;
		}


		//--------------------------------------------------------------------
		//	n = n.o. of channels
		//	ns = n.o. of sample rates
		//--------------------------------------------------------------------

		public DateTime GetDateTimeOfFirstDataValue()
		{
			//(n+4)+(ns),0
			string dtm = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_DateTimeOfFirstDataValue+ GetNumberOfChannels() + GetNumberOfSampeRates(),ComtradeConstants.CFG_OFFSET_COL_DateOfFirstDataValue);
			// Joins the date and time columns of the same row as "date,time", the form
			// ConvertComtradeDateTime splits on the comma.
			dtm += ",";
			
			//(n+4)+(ns),1
			dtm += GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_DateTimeOfFirstDataValue+ GetNumberOfChannels() + GetNumberOfSampeRates(),ComtradeConstants.CFG_OFFSET_COL_TimeOfFirstDataValue);
			DateTime value = ConvertComtradeDateTime(dtm);
			return value;
		}


		//--------------------------------------------------------------------
		//	(n+5)+(ns), 0 and 1
		//--------------------------------------------------------------------
		public DateTime GetDateTimeOfTriggerPoint()
		{
			// Same layout as the first-value row, one row further down: the date and time columns
			// are joined by a comma.
			string dtm = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_DateTimeOfTriggerPoint+ GetNumberOfChannels() + GetNumberOfSampeRates(),ComtradeConstants.CFG_OFFSET_COL_DateOfTriggerPoint);
			dtm += ",";
			dtm += GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_DateTimeOfTriggerPoint+ GetNumberOfChannels() + GetNumberOfSampeRates(),ComtradeConstants.CFG_OFFSET_COL_TimeOfTriggerPoint);

			DateTime value = ConvertComtradeDateTime(dtm);
			return value;
		}

		//--------------------------------------------------------------------
		//	n+2,0
		//--------------------------------------------------------------------
		public double GetSystemFrequency()
		{
			string s = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_SystemFrequency+GetNumberOfChannels(),ComtradeConstants.CFG_OFFSET_COL_SystemFrequency);
			return Convert.ToDouble(CheckDecimal(s));
		}


		//--------------------------------------------------------------------
		//	private methodes
		//-------------------------------------------------------------------- 
		
		private DateTime ConvertComtradeDateTime(string comtradeDateTime)
		{
			// Any failure inside, including parse errors and out-of-range DateTime parts, is
			// rethrown as ApplicationException carrying the original text and the inner exception.
			try
			{
                //dd/mm/yyyy,hh:mm:ss.ffffff
                char[] sp = {','};
                string[] datetime = comtradeDateTime.Split(sp);
                
                //date dd/mm/yyyy
                char[] sp1 = {'/'};
                string[] date = datetime[0].Split(sp1);
			
				//time hh:mm:ss.ffffff
                sp1[0] = ':';
				string[] time = datetime[1].Split(sp1);
			
				int day, month, year, hour, min, sec, msec;
			
				if (date.Length == 3)
				{
					int ComtradeRevisionYear = GetComtradeRevisionYear();
					// Revision 1991 files put the month first (mm/dd/yy); later revisions put the
					// day first.
					if (ComtradeRevisionYear == 1991)
					{
						day = Convert.ToInt32(date[1]);
						month = Convert.ToInt32(date[0]);
					}
					else
					{
						day = Convert.ToInt32(date[0]);
						month = Convert.ToInt32(date[1]);
					}
					
					// Two-digit years are expanded: 71 to 99 map to the 1900s ("85" becomes 1985)
					// and anything else to the 2000s ("07" becomes 2007). Values of 100 or more
					// are used as they are.
					if (Convert.ToInt32(date[2]) >= 100)
						year = Convert.ToInt32(date[2]);
					else
					{
						if (Convert.ToInt32(date[2]) > 70 && Convert.ToInt32(date[2]) < 100)
							year = Convert.ToInt32("19"+date[2]);
						else
							year = Convert.ToInt32("20"+date[2]);
					}
				}
				else
				{
					throw new System.ApplicationException("Comtrade date info incorrect syntax: "+comtradeDateTime+".");
				}
				if (datetime.Length == 2)
				{
					if (time.Length == 3)
					{
						hour = Convert.ToInt32(time[0]);
						min = Convert.ToInt32(time[1]);
                        
						//sss.ffffff
                        sp1[0] = '.';
                        string[] sec_msec = time[2].Split(sp1);
						sec = Convert.ToInt32(sec_msec[0]);
                        
						//micro sec is not supported by DateTime so make it to msec
						string ms = sec_msec[1];                        
						// DateTime holds only milliseconds, so the fraction is cut or padded to
						// three digits without rounding: "5" gives 500 ms and "123456" gives 123
						// ms. A seconds field without a '.' fails at sec_msec[1] and is wrapped
						// like any other error.
						if (ms.Length < 3) ms = ms.PadRight(3,'0');
						else
							if (ms.Length > 3) ms = ms.Substring(0,3);
                        
						msec = Convert.ToInt32(ms);
					}
					else
					{
						throw new System.ApplicationException("Comtrade date and time info incorrect syntax: "+comtradeDateTime+".");
					}
				}
				else
				{
					hour = 0;
					min = 0;
					sec = 0;
					msec = 0;
				}

				DateTime dt = new DateTime(year,month,day,hour,min,sec,msec);
				return dt;
			}
			catch(Exception e)
			{
				throw new System.ApplicationException("Failed to convert comtrade date time format to internal DateTime format: "+comtradeDateTime+".",e);
			}
		}

        private ArrayList ReadConfigFile()
        {
            ArrayList al = new ArrayList();
            StreamReader streamReader = null;
            try
            {
                // Lines are decoded with the system default code page. Each line becomes one list
                // entry without its line terminator.
                streamReader = new StreamReader(File.OpenRead(fCfgFileName), Encoding.Default );
                streamReader.BaseStream.Seek(0, SeekOrigin.Begin);

                while (streamReader.Peek() > -1)
                    al.Add(streamReader.ReadLine());
            }
            catch (Exception e)
            {
                // Open and read failures are wrapped with the file name, and the finally block
                // closes the reader either way.
                throw new ApplicationException("Failed to load comtrade config file: " + fCfgFileName + ".", e);
            }
            finally
            {
                if (streamReader != null)
                    streamReader.Close();
            }
            return al;
        }
                
		//supports max 100 (00..99) dat files
		private ArrayList ReadDataFile(DatFileEncoding dfme, string datBaseName)
		{
			ArrayList al = new ArrayList();
            // A name ending in "dat", in any case, means a single data file. Otherwise the name
            // ended in .d00 and the numbered parts are read in sequence.
            if (fDatFileName.ToLower().EndsWith("dat"))
			{
				//*.dat
				DecodeDatFile(fDatFileName,al,dfme);
			}
			else
			{
				//*.d00
				string filename = datBaseName + ".d00";
				// Parts are appended to the same list in the order .d00, .d01 through .d99,
				// stopping at the first missing number. After .d00, i = 1 builds ".d01" and i = 10
				// builds ".d10".
				int i = 0;
				while (File.Exists(filename) && i < 100)
				{
					DecodeDatFile(filename,al,dfme);
					i++;
					filename = datBaseName + ".d" + i.ToString().PadLeft(2,'0');
				}
			}
			return al;
		}

		private void DecodeDatFile(string fileName, ArrayList datData, DatFileEncoding fileEncoding)
		{
			if (fileEncoding == DatFileEncoding.Ascii)
			{
				DecodeAsciiDatFile(fileName, datData);
			}
			else
			{
				DecodeBinaryDatFile(fileName, datData);
			}
		}				

		private void DecodeAsciiDatFile(string fileName, ArrayList datData)
		{
			StreamReader streamReader = null;			
			try
			{
				// Each text line of the file is added unchanged as one sample line. Exceptions are
				// not wrapped here and reach the constructor's caller directly.
				streamReader = new StreamReader(File.OpenRead(fileName), Encoding.ASCII );
				streamReader.BaseStream.Seek(0, SeekOrigin.Begin);
                
				while (streamReader.Peek() > -1)
					datData.Add(streamReader.ReadLine());
			}
			finally
			{
				if (streamReader != null)
					streamReader.Close();
			}		
		}


		/// <summary>
		/// Turns each fixed-size binary record into the same comma-separated layout an ASCII data
		/// file has: sample number, time stamp, one field per analogue value, then one 0/1 field
		/// per status bit.
		/// </summary>
		private void DecodeBinaryDatFile(string fileName, ArrayList datData)
		{
			// ***  each sample consists of  ***
			// 		Sample #		4 bytes
			// 		Time Stamp		4 bytes
			//		Samples			NO of Analog * 2 bytes + NO of Digital Bytes			
			int i = 0;
			int j = 0;
			Int16 temp_BinaryInput = 0;
			string temp_S = "" ;
			int NoOfDigiInput = 0;
			double temp_NoOfDigiInput = 0;
			int[] temp_int = new [] { 0 };
			System.Collections.BitArray FlagArray = null; 

			int NoOfAnalogCH = GetNumberOfAnalogueChannels();
			int TotalNoOfBinaryInput = GetNumberOfBinaryChannels();
			int INT_32 = 0; //Sequence or Sample Number
			string INT_16 = null;
			// Sample period in microseconds, used to build time stamps for records that mark
			// theirs as missing.
			int TimeStamp = GetTimeStamp();
			FileStream filestream = new FileStream(fileName,FileMode.Open, FileAccess.Read);
			System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(filestream,System.Text.Encoding.ASCII);
						
			// Status channels are packed 16 per 16-bit word, so the word count is rounded up: 20
			// channels need 2 words.
			temp_NoOfDigiInput = System.Convert.ToDouble(TotalNoOfBinaryInput);
			double roundit = 0;
			roundit = temp_NoOfDigiInput/16;
			roundit = System.Math.Ceiling(roundit);
			NoOfDigiInput = System.Convert.ToInt16(roundit);
			try 
			{
				// Loops while a byte remains. A record cut short raises EndOfStreamException,
				// which is reported as ApplicationException naming the file.
				while (binaryReader.PeekChar() > -1) 
				{
					try 
					{
						temp_S = "" + System.Convert.ToString(binaryReader.ReadInt32()) + ",";
						INT_16 =	System.Convert.ToString(binaryReader.ReadInt32());
                        // A stored time stamp of -1 is replaced by a running counter that starts
                        // at 0 and grows by the sample period per replaced record, giving 0, 1000,
                        // 2000 at 1000 Hz.
                        if (INT_16 == "-1")
                        {
                            temp_S += INT_32 + ",";
                            INT_32 = INT_32 + TimeStamp;
                        }
                        else
                        {
                            temp_S += INT_16 + ",";
                        }
                        		
						//Analogue Input
						for(i=0; i< NoOfAnalogCH; i++)
						{
							temp_S += System.Convert.ToString(binaryReader.ReadInt16()) + ",";
						}

						// Binary Input / 16
						for(i=0; i<NoOfDigiInput ;i++)
						{	 
							// Each word is expanded lowest bit first into 16 fields, so all 16
							// bits of the last word are written even when fewer channels are
							// defined. Only the very last field has no trailing comma, and with no
							// status channels the line ends in a comma after the analogue values.
							temp_BinaryInput= binaryReader.ReadInt16();
							temp_int.SetValue(temp_BinaryInput, 0);
							FlagArray = new System.Collections.BitArray( temp_int );
							for(j=0; j<16; j++)
							{   
								if( FlagArray[j])
								{

									if (j == 15 && i == NoOfDigiInput - 1)
										temp_S += "1" ;
									else
										temp_S += "1," ;
								}
								else
								{
									if (j == 15 && i == NoOfDigiInput - 1)
										temp_S += "0" ;
									else
										temp_S += "0," ;
								}
							}
						}
					}
					catch(System.IO.EndOfStreamException e) 
					{
						filestream.Close();
						throw new System.ApplicationException("Nothing to read in binary dat file: "+fileName+".",e);
					}	
					catch(Exception e)
					{
						filestream.Close();
						throw new System.ApplicationException("Failed to read binary dat file: "+fileName+".",e);
					}
					datData.Add(temp_S);						
				}
			} 
			catch(Exception e)
			{
				filestream.Close();
				throw new System.ApplicationException("Failed to read binary dat file: "+fileName+".",e);
			}
			// The stream is also closed on each error path before the wrapping exception is
			// thrown.
			filestream.Close();
		}

		/// <summary>
		/// Channel definitions start at cfg row 2, after the station line and the counts row. Each
		/// analogue row is split on commas into a list of string fields; with 3 analogue channels,
		/// rows 2, 3 and 4 are returned.
		/// </summary>
		public ArrayList GetAnalogueChannelData()
		{
			int noOfAnalogue = GetNumberOfAnalogueChannels();
			int start = 2; //2./ line
			int end = start + noOfAnalogue;

			//get analogue channel data
			ArrayList arr = new ArrayList();
			for(int i = start; i<end; i++)
			{
                string s = (string)fCfgData[i];
                char[] sp = {','};
                string[] ss = s.Split(sp);
				ArrayList al = new ArrayList();
				foreach(string st in ss)
				{
					al.Add(st);
				}
				arr.Add(al);
			}
			return arr;
		}
	
		/// <summary>
		/// Binary definitions follow the analogue ones directly. With 3 analogue and 2 binary
		/// channels, rows 5 and 6 are returned, each as a list of fields.
		/// </summary>
		public ArrayList GetBinaryChannelData()
		{
			int noOfAnalogue = GetNumberOfAnalogueChannels();
			int noofDigital = GetNumberOfBinaryChannels();
			int start = 2+noOfAnalogue;
			int end = start + noofDigital;

			//get binary channel data
			ArrayList arr = new ArrayList();
			for(int i = start; i<end; i++)
			{
                string s = (string)fCfgData[i];
                char[] sp = {','};
                string[] ss = s.Split(sp);
				ArrayList al = new ArrayList();
				foreach(string st in ss)
				{
					al.Add(st);
				}
				arr.Add(al);
			}
			return arr;
		}

		//records time stamps and sample values from DAT-file
		public void GetChannelDataSampleBased(ArrayList recordTimeStamps, ArrayList recordSamples)
		{
			// Skips field 0, the sample number. Field 1 goes to recordTimeStamps and the rest of
			// the line to recordSamples, so both lists grow together and share indices:
			// "5,833,12,-3,0,1" adds "833" and "12,-3,0,1". Lines with fewer than two commas are
			// ignored, and fDatData is filled only when the constructor loaded data files.
			foreach (string line in fDatData)
			{
				int first_ind = line.IndexOf(",");
				if (first_ind >= 0)
				{
					int second_ind = line.IndexOf(",", first_ind + 1);
					if (second_ind >= 0)
					{
						string time_stamp = line.Substring(first_ind + 1, second_ind - first_ind - 1);
						string sample_values = line.Substring(second_ind + 1);
						recordTimeStamps.Add(time_stamp);
						recordSamples.Add(sample_values);
					}
				}
			}
		}


		/// <summary>
		/// rateNumber is 1-based: rate 1 reads the first sample-rate row after the channel rows.
		/// Both outputs come from that same row, the rate in Hz and the last sample number at that
		/// rate.
		/// </summary>
		public void GetSampleRateInfo(int rateNumber, ref double sampleRate, ref long lastSampleNumber)
		{
			//(n+4)+(ns-1), 0] <= sampleFrequncy
			string str = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_SampleRateInfo+GetNumberOfChannels()+(rateNumber-1), ComtradeConstants.CFG_OFFSET_COL_SampleRate);

			//(n+4)+(ns-1), 1] <= total number of samples

			string lss = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_SampleRateInfo+GetNumberOfChannels()+(rateNumber-1),ComtradeConstants.CFG_OFFSET_COL_LastSampleNumber);

			sampleRate = Convert.ToDouble(CheckDecimal(str));
			// The value is parsed as Int32 and then widened, so it must fit in an int.
			lastSampleNumber = Convert.ToInt32(lss);
		}

		/// <summary>
		/// returns suitable decimalpoint character for current culture
		/// </summary>
		private string CheckDecimal(string strValue)
		{
			string retval = "";

			System.Globalization.NumberFormatInfo nf = null;
			System.Globalization.CultureInfo ci = 
				System.Globalization.CultureInfo.CurrentCulture;
			nf = (System.Globalization.NumberFormatInfo) ci.NumberFormat.Clone();

			if (nf.NumberDecimalSeparator == ".")
			{
				//change "," -> "."
				retval = strValue.Replace(',','.');
			}
			else
			{
				//change "." -> ","
				retval  = strValue.Replace('.',',');
			}
			return retval;
		}



		/// <summary>
		/// 1991 files have no multiplier row, so 1 is returned. Otherwise the multiplier field is
		/// read from its row after the channel and sample-rate rows.
		/// </summary>
		public double GetTimeStampMultiplier()
		{
			if (GetComtradeRevisionYear() == 1991)
			{
				return 1;
			}
			else
			{
				//(n+7)+(ns), 0
				string timest = GetConfigData(ComtradeConstants.CFG_OFFSET_ROW_Multiplier+GetNumberOfChannels() + GetNumberOfSampeRates(),ComtradeConstants.CFG_OFFSET_COL_Multiplier);
				return Convert.ToDouble(CheckDecimal(timest));
			}
		}
	}
}
