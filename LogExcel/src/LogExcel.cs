/*
 * Writes tabular data and log entries into Excel workbooks through Excel COM automation, and posts
 * a usage record to a web endpoint. Each export method starts a hidden Excel instance, opens the
 * workbook at the given path or creates and saves a new one there, writes into one worksheet,
 * saves and closes it, and quits Excel in a finally block. The generic export always adds a new
 * sheet after the last one. The log export reuses a sheet of the same name or inserts one at the
 * front, links detail cells to files or sheets, and removes default-named sheets. PostLogInfo
 * sends a form body holding JSON text and reports the outcome as a boolean.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using Excel;
using System.IO;
using System.Net;
using Kingdee.VALDEZA.Solution;
using System.Text;

	public static class LogExcel
	{
		
				#region SaveAsExcel

		/// <summary>
		/// Builds a header map in which each column name is its own caption, so row 1 shows the raw
		/// column names, then delegates to the overload below.
		/// </summary>
		public static void ExportExcel(string filename, string sheetName, DataTable dt)
		{
			Hashtable header = new Hashtable();

			for (int i = 0; i < dt.Columns.Count; i++)
			{
				header.Add(dt.Columns[i].ColumnName.ToString(), dt.Columns[i].ColumnName.ToString());
			}
			ExportExcel(filename,sheetName, dt, header);
		}

		/// <summary>
		/// Every column of dt needs an entry in header, keyed by column name. The entry's value
		/// becomes the caption in row 1. Data starts at row 2 with one sheet row per DataTable row,
		/// and each value is written as text through ToString. For example, 3 columns and 5 rows
		/// fill A1:C6.
		/// </summary>
		public static void ExportExcel(string filename, string sheetName, DataTable dt, Hashtable header)
		{
			Application xlApp=new Excel.Application();
			xlApp.Visible=false;
			Excel.Workbook wkBook = null;

			try
			{
				//打开或创建Excel文件
				if (File.Exists(filename))
				{
					wkBook = xlApp.Workbooks.Open(filename, Missing.Value, Missing.Value, Missing.Value, Missing.Value,Missing.Value, Missing.Value,
						Missing.Value, Missing.Value, Missing.Value,Missing.Value,Missing.Value ,Missing.Value,Missing.Value,Missing.Value);
				}
				else
				{
					// The new workbook is saved right away so that the later parameterless Save
					// writes to filename.
					wkBook = xlApp.Workbooks.Add(Missing.Value);
					wkBook.SaveAs(filename,Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value,
								  Excel.XlSaveAsAccessMode.xlNoChange ,Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value);
				}


				#region 写入数据
				Excel.Worksheet wkSheet1=wkBook.Worksheets[wkBook.Worksheets.Count] as Excel.Worksheet;
				// Passing wkSheet1 as the After argument places the new sheet last. If sheetName
				// already exists in the workbook, assigning Name throws and the catch block closes
				// the workbook without saving.
				Excel.Worksheet wkSheet =wkBook.Worksheets.Add(Missing.Value,wkSheet1,Missing.Value,Missing.Value) as Excel.Worksheet;
				wkSheet.Name = sheetName;

				int iRowIndex = 2;

				//写字段头
				for (int i=0;i<dt.Columns.Count; i++)
				{
					wkSheet.Cells[1, i + 1] = header[dt.Columns[i].ColumnName.ToString()].ToString();
				}
				
				//逐行、逐列添加数据
				for(int rowIndex=0;rowIndex<dt.Rows.Count;rowIndex++)
				{
					for (int colIndex=0;colIndex<dt.Columns.Count;colIndex++)
					{
						wkSheet.Cells[iRowIndex, colIndex + 1] = dt.Rows[rowIndex][colIndex].ToString();
					}
					iRowIndex++;
				}



				wkBook.Save();
				wkBook.Close(false, Missing.Value, Missing.Value);
				wkBook = null;
				#endregion
			}
			catch(Exception er)
			{
				// Closing with false discards unsaved changes before the exception is rethrown.
				// Excel is still quit in finally.
				if (wkBook != null)
				{
					wkBook.Close(false, Missing.Value, Missing.Value);
				}
				throw er;
			}
			finally
			{
				xlApp.Quit();
			}
		}

				#endregion

				#region 导出日志


		/// <summary>
		/// Writes four fixed header captions and one row per LogInfo from row 2. In a reused sheet,
		/// old cells are overwritten, and rows past the new entry count keep their earlier
		/// contents.
		/// </summary>
		public static void ExportLogExcel(string filename, string sheetName, LogInfoCollection loginfos)
		{
			Application xlApp=new Excel.Application();
			xlApp.Visible=false;

			try
			{
				Excel.Workbook wkBook;
				//打开或创建Excel文件
				if (File.Exists(filename))
				{
					wkBook = xlApp.Workbooks.Open(filename, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,Missing.Value,
						Missing.Value, Missing.Value, Missing.Value,Missing.Value,Missing.Value ,Missing.Value,Missing.Value,Missing.Value);
				}
				else
				{
					wkBook = xlApp.Workbooks.Add(Missing.Value);
					wkBook.SaveAs(filename,Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value,
								 Excel.XlSaveAsAccessMode.xlNoChange ,Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value);
				}


				#region 寻找相同的Sheet页如果不存在就创建
				Excel.Worksheet wkSheet = null;
				// The name comparison here is case-sensitive, unlike the link and cleanup
				// comparisons below.
				foreach (object ws in wkBook.Worksheets)
				{
					Excel.Worksheet sheet = ws as Excel.Worksheet;
					if (sheet.Name == sheetName)
					{
						wkSheet = sheet;
						break;
					}
				}
				if (wkSheet == null)
				{
					Excel.Worksheet wkSheet1 = wkBook.Worksheets[1] as Excel.Worksheet;
					// Passing the first sheet as the Before argument makes the new log sheet the
					// first tab.
					wkSheet =wkBook.Worksheets.Add(wkSheet1,Missing.Value,Missing.Value,Missing.Value) as Excel.Worksheet;
					wkSheet.Name = sheetName;
				}
				#endregion
	
		
				#region 写入数据

				//写字段头
				wkSheet.Cells[1, 1] ="项目";
				wkSheet.Cells[1, 2] = "描述";
				wkSheet.Cells[1, 3] = "时间";
				wkSheet.Cells[1, 4] = "详细信息";

				//逐行、逐列添加数据
				int iRowIndex=2;
				foreach (LogInfo loginfo in loginfos)
				{
					wkSheet.Cells[iRowIndex, 1] = loginfo.TableName;
					wkSheet.Cells[iRowIndex, 2] = loginfo.Description; 
					wkSheet.Cells[iRowIndex, 3] = loginfo.LogTime.ToString();
					wkSheet.Cells[iRowIndex, 4] = loginfo.LogFile;

					// LogFile must not be null. A path that exists on disk gets an external
					// hyperlink. Otherwise, if LogFile matches a sheet name ignoring case, the
					// link targets cell A1 of that sheet inside filename. For example, row 5 with
					// LogFile "Detail" links D5 to 'Detail'!A1.
					if (loginfo.LogFile.Length > 0)
					{
						string strH = "D" + iRowIndex.ToString();

						Excel.Range rg1 = wkSheet.get_Range(strH, strH);
						if (System.IO.File.Exists(loginfo.LogFile) == true)
						{
							wkSheet.Hyperlinks.Add(rg1, loginfo.LogFile, "", "", loginfo.LogFile);
						}
						else
						{
							foreach (Excel.Worksheet excelSheet in wkBook.Worksheets)
							{
								if (excelSheet.Name.ToLower() == loginfo.LogFile.ToLower())
								{
									wkSheet.Hyperlinks.Add(rg1, filename, "'" + loginfo.LogFile + "'!A1", "", loginfo.LogFile);
									break;
								}
							}
						}
					}
					
					iRowIndex++;
				}

				//删还多余的表
				foreach (Excel.Worksheet excelSheet in wkBook.Worksheets)
				{
					// Deletes sheets named Sheet1, Sheet2 or Sheet3 in any letter case, such as
					// the default sheets of a newly created workbook.
					if (excelSheet.Name.ToLower() == "sheet1" || excelSheet.Name.ToLower() == "sheet2" || excelSheet.Name.ToLower() == "sheet3")
					{
						Excel.Worksheet logSheet = wkBook.Sheets[excelSheet.Index] as Excel.Worksheet;
						logSheet.Delete();
					}
				}

				wkBook.Save();
				wkBook.Close(false, Missing.Value, Missing.Value);
				#endregion
			}
			catch(Exception er)
			{
				throw er;
			}
			finally
			{
				xlApp.Quit();
			}
		}

				#endregion

		#region 提交日志到服务器

		/// <summary>
		/// 自力监控函数调用
		/// </summary>
		/// <param name="strFFunctionValue">功能指标说明</param>
		/// <returns></returns>
		public static bool PostLogInfo(string strFFunctionValue)
		{
			
			try
			{
				string strResult;

				#region 写入日志到服务器
				// The body is form-encoded: "text=" is followed by JSON built by string
				// concatenation. strFFunctionValue and the current local time are inserted
				// verbatim.
				string url = "http://patch.logservice.example/logCustom.do";

				//定义请求的页面UTF-8转换
				string sendText = "guid=YOUR_CLIENT_GUID&text=";

				sendText += "{";
				sendText += "\"FProductVer\":\"13.0\",";
				sendText += "\"FAdditionalInfo\":\"YOUR_ADDITIONAL_INFO\",";
				sendText += "\"FOperationDays\":";
				sendText += "[{\"FOperationDay\":\"" + DateTime.Now.ToString() + "\",";
				sendText += "\"FFunctions\":";

				sendText += "[{\"FAccountUser\":\"0\",\"FFunctionKey\":\"C001C034\",\"FFunctionValue\":\"" + strFFunctionValue + "\"}]";
				sendText += "}],";

				sendText += "\"FAccountName\":\"KISToAIS\",";
				sendText += "\"FProductRegNO\":\"\",";
				sendText += "\"FProductID\":\"S1S006S001\"";
				sendText += "}";

				//定义post形式，并用命名空间
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(url));
				req.Method = "POST";
				


				//注意这里修改成前面设置的媒体类型
				req.ContentType ="application/x-www-form-urlencoded;charset=UTF-8";

				//编码，尤其是汉字，事先要看下抓取网页的编码方式
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sendText);
				// ContentLength counts UTF-8 bytes, not characters, so Chinese text adds several
				// bytes per character.
				req.ContentLength = bytes.Length;
				Stream os = req.GetRequestStream();
				//往服务器写入数据
				os.Write(bytes, 0, bytes.Length);
				os.Close();

				//接受服务器反应
				HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
				StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8);
				strResult = sr.ReadToEnd();
				sr.Close();
				resp.Close();
				os.Close();



				#endregion
				// True only means the request was sent and a response body was read, since the
				// result text is not inspected. Any exception, including the WebException that
				// GetResponse raises for error statuses, yields false.
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
			
		}


		#endregion
	}
