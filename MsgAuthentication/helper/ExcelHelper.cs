/*
 * Reads the first worksheet of an .xls or .xlsx file with NPOI and returns it either as a
 * DataTable whose column names come from the top row, or as a list of Passenger objects. Both
 * paths open the file read-only and pick the HSSF or XSSF workbook by extension. Both also turn
 * each cell into a plain object through GetValueType. The Passenger path joins the text of a row's
 * cells and hands each value with its column index to GetPassengerValue, which fills Passenger and
 * its nested CruisePlan. It then compares DgvHelper.GetMD5AddSalt of the joined text with the
 * row's last cell. GetPassengerProp's 25-entry map fixes the column count the Passenger path
 * expects.
 */
using Entity;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace MsgAuthentication.helper
{
   public class ExcelHelper
    {
        /// <summary>
        /// 读取excel
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static DataTable ExcelToTable(string file)
        {
            // Builds the table from the first sheet: the sheet's first row names the columns, and
            // each later row that holds any value becomes a DataRow.
            DataTable dt = new DataTable();

            IWorkbook workbook;
            // The extension is lower-cased, so a file ending in ".XLSX" is read as .xlsx; the
            // format is chosen from the name only, not from the file's contents.
            string fileExt = Path.GetExtension(file).ToLower();

            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                if (fileExt == ".xlsx") { workbook = new XSSFWorkbook(fs); }
                else if (fileExt == ".xls") { workbook = new HSSFWorkbook(fs); }
                else { workbook = null; }
                // Any extension other than .xls or .xlsx returns null here instead of throwing,
                // while ExcelToEntity throws for the same case.
                if (workbook == null) { return null; }

                // Only the first worksheet is read; any later sheets are ignored.
                ISheet sheet = workbook.GetSheetAt(0);

                //表头  
                IRow header = sheet.GetRow(sheet.FirstRowNum);

                List<int> columns = new List<int>();
                // One DataTable column is made per header cell up to LastCellNum, which NPOI gives
                // as one past the last cell index; a blank or missing header cell gets a
                // placeholder name, e.g. index 3 becomes "Columns3". Two headers with the same
                // text make Columns.Add throw DuplicateNameException.
                for (int i = 0; i < header.LastCellNum; i++)
                {
                    object obj = GetValueType(header.GetCell(i));
                    if (obj == null || obj.ToString() == string.Empty)
                    {
                        dt.Columns.Add(new DataColumn("Columns" + i.ToString()));
                    }
                    else
                        dt.Columns.Add(new DataColumn(obj.ToString()));
                    // columns keeps the header indices so every data row is read to the header's
                    // width; cells to the right of the last header cell are dropped.
                    columns.Add(i);
                }
                for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // NPOI returns null for rows that were never written, so such rows are skipped
                    // rather than added empty.
                    if (row == null)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();
                    // A row is added only if at least one of its cells gives non-empty text, so
                    // rows whose cells are all blank never reach the table.
                    bool hasValue = false;
                    foreach (int j in columns)
                    {
                        dr[j] = GetValueType(row.GetCell(j));
                        if (dr[j] != null && dr[j].ToString() != string.Empty)
                        {
                            hasValue = true;
                        }
                    }
                    if (hasValue)
                    {
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }


        /// <summary>
        /// Builds the fixed map from column index 0–24 to a Passenger or CruisePlan property name.
        /// It also appends the indices 0 through 24 to the caller's list, after any entries the
        /// list already holds.
        /// </summary>
        public static Dictionary<int, string> GetPassengerProp(List<int> columns)
        {
            Dictionary<int, string> dicProp = new Dictionary<int, string>();
            dicProp.Add(0, "Id");
            dicProp.Add(1, "Name");
            dicProp.Add(2, "Sex");
            dicProp.Add(3, "CertType");
            dicProp.Add(4, "CertNumber");
            dicProp.Add(5, "CountryId");
            dicProp.Add(6, "CountryName");
            dicProp.Add(7, "Status");
            dicProp.Add(8, "PassengerType");
            dicProp.Add(9, "Team");
            dicProp.Add(10, "ThroughPortId");
            dicProp.Add(11, "CruisePlanId");
            dicProp.Add(12, "DeptId");
            dicProp.Add(13, "ArriveId");
            dicProp.Add(14, "CruiseId");
            dicProp.Add(15, "RouteId");
            dicProp.Add(16, "DepartureDate");
            dicProp.Add(17, "ActiveStatus");
            dicProp.Add(18, "TravelDay");
            dicProp.Add(19, "ArriveDate");
            dicProp.Add(20, "CruiseName");
            dicProp.Add(21, "CruiseEName");
            dicProp.Add(22, "DeptName");
            dicProp.Add(23, "ArrivedName");
            dicProp.Add(24, "RouteName");

            for (int i = 0; i < dicProp.Count; i++)
            {
                columns.Add(i);
            }

            return dicProp;
        }
        /// <summary>
        /// excel中数据转换为旅客数据
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static List<Passenger> ExcelToEntity(string file)
        {
            // Any extension other than .xls or .xlsx throws here, unlike ExcelToTable, which
            // returns null.
            List<Passenger> lstPTemp = new List<Passenger>();
            IWorkbook workbook;
            string fileExt = Path.GetExtension(file).ToLower();

            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                if (fileExt == ".xlsx") { workbook = new XSSFWorkbook(fs); }
                else if (fileExt == ".xls") { workbook = new HSSFWorkbook(fs); }
                else
                {
                    throw new Exception("传入文件需为excel！");
                }
                // The sheet's first row is skipped: the field row is the second row, and data
                // starts at the third.
                ISheet sheet = workbook.GetSheetAt(0);
                List<int> columns = new List<int>();
                Dictionary<int, string> dicProp = GetPassengerProp(columns);

                IRow header = sheet.GetRow(sheet.FirstRowNum + 1);
                // The field row must have exactly 26 cells, the 25 mapped fields plus one trailing
                // check cell; any other count rejects the whole file before a data row is read.
                if (header.LastCellNum != (dicProp.Count + 1))
                {
                    throw new Exception("传入excel中字段不齐全，无法导入，请检查！");
                }
                for (int i = (sheet.FirstRowNum + 2); i <= sheet.LastRowNum; i++)
                {
                    //空行没有行对象，跳过
                    if (sheet.GetRow(i) == null)
                        continue;
                    Passenger pitem = new Passenger();
                    string cellStr = string.Empty;
                    string md5Val = string.Empty;
                    // Every cell except the last is converted to text, appended to cellStr in
                    // column order, and assigned by index; a missing cell adds an empty string.
                    // The bound comes from this row's own LastCellNum, so a shorter row leaves
                    // later properties unset and moves which cell is read as the check cell.
                    for (int j = 0; j < sheet.GetRow(i).LastCellNum - 1; j++)
                    {
                        string v = GetCellStr(GetValueType(sheet.GetRow(i).GetCell(j)));
                        cellStr += v;
                        GetPassengerValue(j, v, pitem);
                    }
                    md5Val = GetCellStr(GetValueType(sheet.GetRow(i).GetCell(sheet.GetRow(i).LastCellNum - 1)));
                    // The joined text, e.g. "A" + "B" + "1" with no separator, goes to
                    // DgvHelper.GetMD5AddSalt and must equal the last cell's text exactly. The
                    // first mismatch aborts the import, so nothing is returned even if earlier
                    // rows passed. The message shows i + 1, e.g. index 4 as row 5, matching the
                    // sheet's 1-based numbering.
                    if (DgvHelper.GetMD5AddSalt(cellStr) != md5Val)
                    {
                        throw new Exception("第" + (i + 1) + "行，MD5值校验失败！无法导入");
                    }
                    lstPTemp.Add(pitem);

                }
            }
            return lstPTemp;
        }

        /// <summary>
        /// Applies one cell's text to the field for its column index; indexes outside 0–24 are
        /// ignored. Order matters: case 6 copies the countryId set by case 5, and cases 12–24 write
        /// into the CruisePlan created by case 11, so columns must be applied in ascending order,
        /// as ExcelToEntity does.
        /// </summary>
        private static void GetPassengerValue(int ikey, string v, Passenger pitem)
        {
            switch(ikey)
            {
                case 0:
                    pitem.id = v;
                    break;
                case 1:
                    pitem.name = v;
                    break;
                case 2:
                    // int.Parse throws FormatException on empty or non-integer text. Numeric cells
                    // arrive as a double's text, so 1 gives "1" and parses, while 1.5 gives "1.5"
                    // and throws.
                    pitem.sex = int.Parse(v);
                    break;
                case 3:
                    pitem.certType = int.Parse(v);
                    break;
                case 4:
                    pitem.certNumber = v;
                    break;
                case 5:
                    pitem.countryId = v;
                    break;
                case 6:
                    pitem.country = new Country();
                    pitem.country.Id = pitem.countryId;
                    pitem.country.Name = v;
                    break;
                case 7:
                    pitem.status = v;
                    break;
                case 8:
                    pitem.passengerType = v;
                    break;
                case 9:
                    pitem.team = v;
                    break;
                case 10:
                    // Port Id and plan Id must not be empty; checkNullEmpty throws with the given
                    // message, which ends the import.
                    checkNullEmpty(v, "excel中存在字段【港口Id】为空的值,请联系数据提供方！");
                    pitem.throughPortId = v;
                    break;
                case 11:
                    checkNullEmpty(v, "excel中存在字段【航次Id】为空的值,请联系数据提供方！");
                    pitem.cruisePlanId = v;
                    // A new CruisePlan is created for this passenger here; cases 12–24 need it to
                    // exist.
                    pitem.cruisePlan=new CruisePlan();
                    pitem.cruisePlan.Id = v;
                    break;
                case 12:
                    pitem.cruisePlan.DeptId = v;
                    break;
                case 13:
                    pitem.cruisePlan.ArriveId = v;
                    break;
                case 14:
                    pitem.cruisePlan.CruiseId = v;
                    break;
                case 15:
                    pitem.cruisePlan.RouteId = v;
                    break;
                case 16:
                    // DateTime.Parse reads the text using the current culture and throws on empty
                    // or unparseable text.
                    pitem.cruisePlan.DepartureDate =DateTime.Parse(v);
                    break;
                case 17:
                    pitem.cruisePlan.ActiveStatus = v;
                    break;
                case 18:
                    pitem.cruisePlan.TravelDay = int.Parse(v);
                    break;
                case 19:
                    pitem.cruisePlan.ArriveDate = System.DateTime.Parse(v);
                    break;
                case 20:
                    pitem.cruisePlan.CruiseName = v;
                    break;
                case 21:
                    pitem.cruisePlan.CruiseEName = v;
                    break;
                case 22:
                    pitem.cruisePlan.DeptName = v;
                    break;
                case 23:
                    pitem.cruisePlan.ArrivedName = v;
                    break;
                case 24:
                    pitem.cruisePlan.RouteName = v;
                    break;
            }
        }

        private static void checkNullEmpty(string v, string message)
        {
            if (string.IsNullOrEmpty(v))
            {
                throw new Exception(message);
            }
        }
        /// <summary>
        /// A null value, from a missing or blank cell, becomes the empty string; any other value
        /// uses its ToString.
        /// </summary>
        private static string GetCellStr(object cellObj)
        {
            string cellStr = string.Empty;
            if (cellObj == null)
            {
                cellStr = string.Empty;

            }
            else
            {
                cellStr = cellObj.ToString();
            }
            return cellStr;
        }

        /// <summary>
        /// Returns a bool, double, string or error code, and null for a missing or blank cell. Any
        /// other type, including a formula, falls through to "=" plus the formula text, so a
        /// formula cell yields e.g. "=SUM(A1:A2)" rather than its computed result.
        /// </summary>
        private static object GetValueType (ICell cell)
        {
            if (cell == null)
                return null;
            switch (cell.CellType)
            {
                case CellType.Blank: //BLANK:  
                    return null;
                case CellType.Boolean: //BOOLEAN:  
                    return cell.BooleanCellValue;
                case CellType.Numeric: //NUMERIC:  
                    return cell.NumericCellValue;
                case CellType.String: //STRING:  
                    return cell.StringCellValue;
                case CellType.Error: //ERROR:  
                    return cell.ErrorCellValue;
            }
            return "=" + cell.CellFormula;
        }

    }
}
