/*
 * Loads the hero configuration table into a dictionary of CData_Hero_Element keyed by ID and
 * answers lookups from it. Init clears the dictionary and asks ConfFact for the "Hero.unity3d"
 * resource, passing a callback bound to the shared instance's LoadData. The text overload walks
 * the table row by row and fills one element per data row from consecutive columns. A column is
 * skipped only when both header rows are blank there, and each finished element goes to _addItem,
 * which rejects an ID already stored. The byte overload rebuilds elements from a Packet, Serialize
 * writes them back one after another, and GetAll and GetValue_ByID read the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// GetInstance hands out one shared instance, but the constructor is public, so other instances can
/// exist, each with its own m_Data.
/// </summary>
public class CData_Hero : CData_VirBase {
    /// <summary>
    /// Created by GetInstance on its first call and kept from then on; creation rests on a plain
    /// null test with no locking.
    /// </summary>
    private static CData_Hero m_Instance;
    /// <summary>
    /// Hero rows keyed by m_ID. Only _addItem fills it, and it keeps the first element stored for
    /// each ID. GetAll returns this same dictionary object rather than a copy.
    /// </summary>
    private Dictionary<int, CData_Hero_Element> m_Data = new Dictionary<int, CData_Hero_Element>();

    public CData_Hero() { }

    /// <summary>
    /// Returns the shared instance, constructing it on the first call; later calls return that same
    /// object.
    /// </summary>
    public static CData_Hero GetInstance() {
        if (m_Instance == null) {
            m_Instance = new CData_Hero();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clearing comes before the request because _addItem refuses any ID already present, so
    /// reloading without the clear would reject every hero as a repeat.
    /// </summary>
    public void Init() {
        m_Data.Clear();
        // The callback is bound to GetInstance(), not to this. If Init runs on a separately
        // constructed instance, that instance is cleared while the loaded rows land in the shared
        // one. Which LoadData overload binds depends on the delegate's signature.
        ResMgr.Resource.OnReqBytesCallback loadData = new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData);
        // Init does not wait for the callback itself, so whether m_Data is filled by the time Init
        // returns depends on how ReqConf delivers the resource.
        ConfFact.ReqConf("Hero.unity3d", loadData);
    }

    /// <summary>
    /// Each block below reads the cell at the running col and then advances it, so the order of the
    /// blocks must match the table's column order. Adding or removing a table column without a
    /// matching block here shifts every later field by one, and a shifted string column moves
    /// without error. A shifted number column only fails if its new cell does not parse.
    /// </summary>
    public override void LoadData(string szText) {
        // arrText[r][c] is cell c of row r. Rows 1 and 2 act as per-column headers and data starts
        // at row 3, so a table with three rows or fewer yields no elements.
        string[][] arrText = SystemTextManager.GetTableArray(szText);
        // Header rows are picked by fixed index: row 0 is never read here, row 1 supplies readKey
        // and row 2 supplies readType for every column.
        const int rowKey = 1;//实际字段类型
        const int rowType = 2;//字段类型
        //字段名 blank 标识字段名，此列无作用,
        //字段说明 blank 标识字段说明，此列无作用
        const int Start = rowType + 1;
        // Start is rowType + 1 = 3. A row whose first cell is exactly "\n" is passed over, but a
        // first cell that is empty or holds other whitespace goes on to the ID parse. Each pass
        // ends in one of three ways: the element is added, the row is dropped through a continue,
        // or a break stops the whole load on a parse error or a repeated ID.
        for (int row = Start; row < arrText.Length; ++row) {
            //跳过空行
            if (arrText[row][0].Equals("\n")) continue;

            // A fresh element per row means a row dropped partway leaves no partial values in
            // m_Data.
            CData_Hero_Element element = new CData_Hero_Element();
            // The error flag is cleared before any field is set.
            element.SetError(false);
            // col is the running column index shared by every field block. Each successful read
            // ends with ++col in the same statement, so when a conversion throws, col still points
            // at the failing cell, which is the one the catch block reports.
            int col = 0;
            try {
                // Header cells are indexed directly at the current col for every field, so both
                // header rows must reach at least as far right as the last column a data row uses.
                string readType = arrText[rowType][col];
                string readKey = arrText[rowKey][col];
                // A column counts as a spacer only when both header cells are empty. Then col
                // steps one to the right before the value is read. Example: an empty column 0 in
                // both header rows moves the ID read to column 1. Only one spacer is skipped per
                // field, so with two spacer columns side by side the field reads the second one.
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                // If col lies past the end of the key row, the row is left out without reaching
                // _addItem and the loop moves on to the next row.
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                string temp = arrText[row][col];
				// Newline characters are stripped from the ID cell only, so "1001\n" converts to
				// 1001. Other integer columns are converted without this step.
				temp = temp.Replace ("\n", string.Empty);
                // An empty ID cell or text such as "abc" makes Convert.ToInt32 throw
                // FormatException, which ends the load in the catch block. The parsed m_ID becomes
                // the dictionary key in _addItem.
                element.m_ID = System.Convert.ToInt32(temp); ++col;//ID

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // The stored name is not the raw cell but the result of passing it to
                // CLanguage.getLanStr.
                element.m_Name = CLanguage.getLanStr(temp); ++col; //名称   
                
                // This block applies the spacer rule but assigns no field. If the column at col is
                // blank in both header rows, col moves past it; otherwise the next block reads the
                // same col. Without spacers, m_Name comes from column 1 and m_StarHeroLogo from
                // column 2.
                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Convert.ToInt32 accepts surrounding spaces and a leading sign, so " -3 " reads
                // as -3, while "3.0" or "" throws FormatException and stops the load.
                element.m_StarHeroLogo = System.Convert.ToInt32(temp); ++col;//获得武将星图logo

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // String fields like this one keep the cell text unchanged, empty or not, so they
                // cannot throw. In a table without spacers this is column 3.
                element.m_GetHeroBG = temp; ++col; //获得武将的背景

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // A number outside the Int32 range, such as 3000000000, makes Convert.ToInt32
                // throw OverflowException. The catch below handles only FormatException, so that
                // exception leaves LoadData.
                element.m_HeroSing = System.Convert.ToInt32(temp); ++col;//显示印章

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // A blank cell in an integer column is not read as zero: it throws FormatException
                // and stops loading. Every integer column therefore needs a value in each data
                // row.
                element.m_CampType = System.Convert.ToInt32(temp); ++col;//武将阵营

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Kept as raw text; column 6 when no spacer columns are present.
                element.m_HeroMainUIBG = temp; ++col;//武将的背景图

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Raw text, stored without conversion; column 7 in a table without spacers.
                element.m_PowerSkillTypePic = temp; ++col;//兵力叶类型图片

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // As with m_Name, what is stored is getLanStr's result for the cell, not the cell
                // itself.
                element.m_PowerSkillTypeText = CLanguage.getLanStr(temp); ++col;//兵力叶类型文字

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // The cell goes to OnGetStringArray with ';' as the separator, and StringToIntArr
                // turns that result into the stored int array. How a blank cell or an empty piece
                // comes out depends on those two methods.
                element.m_PowerSkillTypeColar = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(temp, ';')); ++col;//兵力叶字体颜色

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 10 in a table without spacers; a spacer anywhere to its left moves it one
                // column further right.
                element.m_Sex = System.Convert.ToInt32(temp); ++col;//性别

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Integer cell read from column 11 when no spacers are present.
                element.m_Pose = System.Convert.ToInt32(temp); ++col;//站位

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Uses the same ';' conversion as m_PowerSkillTypeColar. This array is kept apart
                // from the single integer m_Ability that is read much later from its own column.
                element.m_AbilityMap = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(temp, ';')); ++col;//资质

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 13 without spacers; like every integer here, a decimal or blank cell
                // stops the load.
                element.m_HeroSoul = System.Convert.ToInt32(temp); ++col;//武将魂临界突破数

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Integer from column 14 when the table has no spacer columns.
                element.m_Nation = System.Convert.ToInt32(temp); ++col;//国籍

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 15 without spacers; the value is kept as read, with no range check.
                element.m_Family = System.Convert.ToInt32(temp); ++col;//派系

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 16 in a table without spacers; the stored integer is not checked against
                // any list of values.
                element.m_Element = System.Convert.ToInt32(temp); ++col;//属性

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Integer from column 17 when no spacers are present.
                element.m_Weapon = System.Convert.ToInt32(temp); ++col;//武器

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 18 without spacers; stored as read, with no range check.
                element.m_Sort = System.Convert.ToInt32(temp); ++col;//排序

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Raw text, column 19 in a table without spacers.
                element.m_HeadPic = temp; ++col;//头像图片

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // A single integer from column 20, separate from the skill arrays in the next
                // columns.
                element.m_UseSkill = System.Convert.ToInt32(temp); ++col;//使用技能

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // m_NormalSkill, m_BornSkill, m_Skill, m_RelationShip and m_chatwords come from
                // five adjacent columns, 21 to 25 without spacers, each through the same ';'
                // conversion.
                element.m_NormalSkill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(temp, ';')); ++col;//普通技能

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Same ';' conversion as the column before; swapping these two columns in the
                // table would swap the arrays without any error.
                element.m_BornSkill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(temp, ';')); ++col;//天赋

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 23 without spacers, parsed like the other ';' array columns.
                element.m_Skill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(temp, ';')); ++col;//技能

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 24 without spacers, converted through OnGetStringArray and
                // StringToIntArr.
                element.m_RelationShip = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(temp, ';')); ++col;//缘分

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Last of the five array columns, column 25 in a table without spacers.
                element.m_chatwords = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(temp, ';')); ++col;//聊聊天台词

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Stored raw. Unlike m_Name and m_HeroStory, this text does not pass through
                // getLanStr.
                element.m_UnitName = temp; ++col;//绘制角色模型名字

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 27 without spacers; the stored value is getLanStr's result for the cell.
                element.m_HeroStory = CLanguage.getLanStr(temp); ++col;//武将台词

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // float.Parse uses the invariant culture here, so a table written with '.' decimals
                // reads the same on any machine.
                element.m_HeroScale = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//绘制角色模型缩放

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Raw text taken from between the two scale columns, column 29 without spacers.
                element.m_CraneProfeb = temp; ++col;//武将立绘

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Parsed with the same invariant culture as m_HeroScale, so "0.8" gives 0.8f on
                // every machine. An empty cell throws FormatException, just as in the integer
                // columns.
                element.m_CraneScale = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//绘制立绘模型缩放

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // float.Parse with its default style also takes an exponent, so "1e-1" reads as
                // 0.1f. A comma as decimal mark is not read as one under the invariant culture.
                element.m_Modelcicun = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//武将模型选择（尺寸）

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Float from column 32 when the table has no spacers.
                element.m_Model360 = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//武将模型转头

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Same parse as the column before; column 33 without spacers.
                element.m_GetHeroModelcicun = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//获得武将模型选择（尺寸）

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Invariant-culture float from column 34 in a table without spacers.
                element.m_GetHeroModel360 = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//获得武将模型转头

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // The six camera values come from six adjacent columns, 35 to 40 without spacers,
                // in the order X, Y, Z position and then X, Y, Z angle. All six are floats, so two
                // swapped columns would load without any error.
                element.m_CloseCameraPX = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//局内摄像机X轴位置

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 36 without spacers; same invariant-culture parse as the others.
                element.m_CloseCameraPY = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//局内摄像机Y轴位置

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 37 without spacers; the last of the three camera position values.
                element.m_CloseCameraPZ = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//局内摄像机Z轴位置

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // First of the three camera angle values, column 38 when no spacers are present.
                element.m_CloseCameraRX = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//局内摄像机X轴角度

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 39 without spacers.
                element.m_CloseCameraRY = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//局内摄像机Y轴角度

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 40 without spacers; the last float column before integers resume.
                element.m_CloseCameraRZ = float.Parse(temp, System.Globalization.CultureInfo.InvariantCulture); ++col;//局内摄像机Z轴角度

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Read as an integer even though the camera columns around it are floats, so a
                // cell such as "1.0" here throws FormatException.
                element.m_CloseCameraBG = System.Convert.ToInt32(temp); ++col;//局内摄像机拉近色彩滤镜

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Integer from column 42 in a table without spacers.
                element.m_BeatGameBuffAdd = System.Convert.ToInt32(temp); ++col;//通关属性加成

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 43 without spacers; this value is not registered through AddEnumAttr.
                element.m_HelperBaseMp = System.Convert.ToInt32(temp); ++col;//普通攻击回蓝倍数

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                element.m_HpGrowth = System.Convert.ToInt32(temp); ++col;//生命自然成长度
                // From here on, each stat is stored twice: in its own field, and through
                // AddEnumAttr under its Attr.ENUM_ATTR key. The call runs only after the
                // conversion has succeeded, and the int is passed by value, so a later change to
                // the field alone does not reach what was registered.
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_HPGROWTH, element.m_HpGrowth);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                element.m_AttGrowth = System.Convert.ToInt32(temp); ++col;//攻击力自然成长度
                // Column 45 without spacers. Its key, ATTR_ATTGROWTH, matches the field by name,
                // as every key in this section does.
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ATTGROWTH, element.m_AttGrowth);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                element.m_LightDefGrowth = System.Convert.ToInt32(temp); ++col;//防光行动力自然成长度
                // Column 46 without spacers; registered under ATTR_LIGHTDEFGROWTH.
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_LIGHTDEFGROWTH, element.m_LightDefGrowth);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                element.m_DarkDefGrowth = System.Convert.ToInt32(temp); ++col;//防暗行动力自然成长度
                // Column 47 without spacers; registered under ATTR_DARKDEFGROWTH.
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DARKDEFGROWTH, element.m_DarkDefGrowth);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                element.m_AttSpeed = System.Convert.ToInt32(temp); ++col;//攻速自然成长度
                // Column 48 without spacers; m_AttSpeed feeds ATTR_ATTSPEED.
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ATTSPEED, element.m_AttSpeed);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                element.m_Mp = System.Convert.ToInt32(temp); ++col;//初始怒气
                // Column 49 without spacers; m_Mp feeds ATTR_MP.
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_MP, element.m_Mp);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                element.m_MpTimeGrowth = System.Convert.ToInt32(temp); ++col;//怒气计时成长度
                // Column 50 without spacers; registered under ATTR_MPTIMEGROWTH.
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_MPTIMEGROWTH, element.m_MpTimeGrowth);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Kept as the raw integer. No ratio or percentage scaling happens while loading,
                // so whatever divides this value happens elsewhere.
                element.m_MpTimeGrowthPer = System.Convert.ToInt32(temp); ++col;//怒气计时成长度万分比
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_MPTIMEGROWTHPER, element.m_MpTimeGrowthPer);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // The integer here feeds ATTR_ABILITY. It is a different value from the
                // m_AbilityMap array read earlier from column 12.
                element.m_Ability = System.Convert.ToInt32(temp); ++col;//资质
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ABILITY, element.m_Ability);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Base values use other keys than the growth values above, for example ATTR_HP
                // here and ATTR_HPGROWTH earlier, so both reach the element side by side. Column
                // 53 without spacers.
                element.m_Hp = System.Convert.ToInt32(temp); ++col;//生命
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_HP, element.m_Hp);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 54 without spacers; registered under ATTR_ATT.
                element.m_Att = System.Convert.ToInt32(temp); ++col;//攻击力
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ATT, element.m_Att);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 55 without spacers; registered under ATTR_LIGHTDEF.
                element.m_LightDef = System.Convert.ToInt32(temp); ++col;//防光行动力
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_LIGHTDEF, element.m_LightDef);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 56 without spacers; registered under ATTR_DARKDEF.
                element.m_DarkDef = System.Convert.ToInt32(temp); ++col;//防暗行动力
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DARKDEF, element.m_DarkDef);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 57 without spacers; registered under ATTR_LIGHTTHROUGH.
                element.m_LightThrough = System.Convert.ToInt32(temp); ++col;//破双盾攻击百分比（额外）
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_LIGHTTHROUGH, element.m_LightThrough);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 58 without spacers; registered under ATTR_DARKTHROUGH.
                element.m_DarkThrough = System.Convert.ToInt32(temp); ++col;//暗防无视
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DARKTHROUGH, element.m_DarkThrough);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 59 without spacers; registered under ATTR_HITODDS.
                element.m_HitOdds = System.Convert.ToInt32(temp); ++col;//命中
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_HITODDS, element.m_HitOdds);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 60 without spacers; registered under ATTR_DODGE.
                element.m_Dodge = System.Convert.ToInt32(temp); ++col;//闪避
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DODGE, element.m_Dodge);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 61 without spacers; registered under ATTR_SORB.
                element.m_Sorb = System.Convert.ToInt32(temp); ++col;//吸血
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_SORB, element.m_Sorb);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 62 without spacers; registered under ATTR_CRIT.
                element.m_Crit = System.Convert.ToInt32(temp); ++col;//必杀
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_CRIT, element.m_Crit);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 63 without spacers; registered under ATTR_CRITSUB.
                element.m_CritSub = System.Convert.ToInt32(temp); ++col;//被暴击
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_CRITSUB, element.m_CritSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 64 without spacers; registered under ATTR_CRITMULTADD.
                element.m_CritMultAdd = System.Convert.ToInt32(temp); ++col;//暴击伤害加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_CRITMULTADD, element.m_CritMultAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 65 without spacers; registered under ATTR_CRITMULTSUB.
                element.m_CritMultSub = System.Convert.ToInt32(temp); ++col;//被暴击伤害减成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_CRITMULTSUB, element.m_CritMultSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 66 without spacers; registered under ATTR_TREATADD.
                element.m_TreatAdd = System.Convert.ToInt32(temp); ++col;//治疗
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_TREATADD, element.m_TreatAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 67 without spacers; registered under ATTR_BETREATADD.
                element.m_BeTreatAdd = System.Convert.ToInt32(temp); ++col;//被治疗
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_BETREATADD, element.m_BeTreatAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Percentage-style columns are read as plain integers like every other stat here,
                // with no division at load time.
                element.m_HpPer = System.Convert.ToInt32(temp); ++col;//生命百分比
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_HPPER, element.m_HpPer);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 69 without spacers; registered under ATTR_ATTPER.
                element.m_AttPer = System.Convert.ToInt32(temp); ++col;//攻击力百分比
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ATTPER, element.m_AttPer);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 70 without spacers; registered under ATTR_LIGHTDEFPER.
                element.m_LightDefPer = System.Convert.ToInt32(temp); ++col;//防光行动力百分比
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_LIGHTDEFPER, element.m_LightDefPer);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 71 without spacers; registered under ATTR_DARKDEFPER.
                element.m_DarkDefPer = System.Convert.ToInt32(temp); ++col;//防暗行动力百分比
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DARKDEFPER, element.m_DarkDefPer);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 72 without spacers; registered under ATTR_LIGHTHURTADD.
                element.m_LightHurtAdd = System.Convert.ToInt32(temp); ++col;//防光伤害减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_LIGHTHURTADD, element.m_LightHurtAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 73 without spacers; registered under ATTR_DARKHURTADD.
                element.m_DarkHurtAdd = System.Convert.ToInt32(temp); ++col;//防暗伤害减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DARKHURTADD, element.m_DarkHurtAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 74 without spacers; registered under ATTR_LIGHTHURTSUB.
                element.m_LightHurtSub = System.Convert.ToInt32(temp); ++col;//防光伤害减免百分比
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_LIGHTHURTSUB, element.m_LightHurtSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 75 without spacers; registered under ATTR_DARKHURTSUB.
                element.m_DarkHurtSub = System.Convert.ToInt32(temp); ++col;//防暗伤害减免百分比
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DARKHURTSUB, element.m_DarkHurtSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 76 without spacers; registered under ATTR_FLOATRES.
                element.m_FloatRes = System.Convert.ToInt32(temp); ++col;//浮空加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_FLOATRES, element.m_FloatRes);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 77 without spacers; registered under ATTR_SILENCERES.
                element.m_SilenceRes = System.Convert.ToInt32(temp); ++col;//沉默加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_SILENCERES, element.m_SilenceRes);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 78 without spacers; registered under ATTR_DIZZYRES.
                element.m_DizzyRes = System.Convert.ToInt32(temp); ++col;//眩晕加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DIZZYRES, element.m_DizzyRes);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 79 without spacers; registered under ATTR_PUSHRES.
                element.m_PushRes = System.Convert.ToInt32(temp); ++col;//击退加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_PUSHRES, element.m_PushRes);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 80 without spacers; registered under ATTR_BLOCK.
                element.m_Block = System.Convert.ToInt32(temp); ++col;//格档
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_BLOCK, element.m_Block);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Read and registered like the stats around it. Its place between m_Block and
                // m_BaseMp fixes which table column feeds it: column 81 without spacers.
                element.m_RealDamage = System.Convert.ToInt32(temp); ++col; 
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_REALDAMAGE, element.m_RealDamage);
                
                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 82 without spacers; registered under ATTR_BASEMP.
                element.m_BaseMp = System.Convert.ToInt32(temp); ++col;
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_BASEMP, element.m_BaseMp);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if(readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if(col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 83 without spacers; registered under ATTR_HPPASSGROWTH.
                element.m_HpPassGrowth = System.Convert.ToInt32(temp); ++col;
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_HPPASSGROWTH, element.m_HpPassGrowth);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 84 without spacers; registered under ATTR_MPPASSGROWTH.
                element.m_MpPassGrowth = System.Convert.ToInt32(temp); ++col;
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_MPPASSGROWTH, element.m_MpPassGrowth);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Four HurtAdd columns are followed by four HurtSub columns in the same order,
                // Human, Blood, Wolf, Devil, so the Add and Sub values pair up one to one. Without
                // spacers they sit in columns 85 to 92.
                element.m_HumanHurtAdd = System.Convert.ToInt32(temp); ++col;//神族伤害
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_HUMANHURTADD, element.m_HumanHurtAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 86 without spacers; registered under ATTR_BLOODHURTADD.
                element.m_BloodHurtAdd = System.Convert.ToInt32(temp); ++col;//鬼族伤害
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_BLOODHURTADD, element.m_BloodHurtAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 87 without spacers; registered under ATTR_WOLFHURTADD.
                element.m_WolfHurtAdd = System.Convert.ToInt32(temp); ++col;//妖族伤害
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_WOLFHURTADD, element.m_WolfHurtAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 88 without spacers; registered under ATTR_DEVILHURTADD.
                element.m_DevilHurtAdd = System.Convert.ToInt32(temp); ++col;//魔族伤害
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DEVILHURTADD, element.m_DevilHurtAdd);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 89 without spacers; the first of the four Sub values, in the same order
                // as the Add values above.
                element.m_HumanHurtSub = System.Convert.ToInt32(temp); ++col;//减神族伤害
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_HUMANHURTSUB, element.m_HumanHurtSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 90 without spacers; registered under ATTR_BLOODHURTSUB.
                element.m_BloodHurtSub = System.Convert.ToInt32(temp); ++col;//减鬼族伤害
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_BLOODHURTSUB, element.m_BloodHurtSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 91 without spacers; registered under ATTR_WOLFHURTSUB.
                element.m_WolfHurtSub = System.Convert.ToInt32(temp); ++col;//减妖族伤害
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_WOLFHURTSUB, element.m_WolfHurtSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 92 without spacers; registered under ATTR_DEVILHURTSUB.
                element.m_DevilHurtSub = System.Convert.ToInt32(temp); ++col;//减魔族伤害
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_DEVILHURTSUB, element.m_DevilHurtSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 93 without spacers; registered under ATTR_KICKOFFRES.
                element.m_KickOffRes = System.Convert.ToInt32(temp); ++col;//击开加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_KICKOFFRES, element.m_KickOffRes);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 94 without spacers; registered under ATTR_BITOFFRES.
                element.m_BitOffRes = System.Convert.ToInt32(temp); ++col;//打飞加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_BITOFFRES, element.m_BitOffRes);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 95 without spacers; registered under ATTR_COMBOSUSS.
                element.m_ComboSuss = System.Convert.ToInt32(temp); ++col;//连击成功加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_COMBOSUSS, element.m_ComboSuss);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 96 without spacers; registered under ATTR_COMBORES.
                element.m_ComboRes = System.Convert.ToInt32(temp); ++col;//连击成功减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_COMBORES, element.m_ComboRes);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 97 without spacers; registered under ATTR_TOTALHURTSUB.
                element.m_TotalHurtSub = System.Convert.ToInt32(temp); ++col;
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_TOTALHURTSUB, element.m_TotalHurtSub);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Six ElementAdd columns numbered 1 to 6 are followed by six ElementSub columns,
                // 98 to 109 without spacers. The table's column order must follow that numbering,
                // since each block takes whatever cell sits at col.
                element.m_ElementAdd1 = System.Convert.ToInt32(temp); ++col;//克制1元素加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTADD1, element.m_ElementAdd1);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 99 without spacers; registered under ATTR_ELEMENTADD2.
                element.m_ElementAdd2 = System.Convert.ToInt32(temp); ++col;//克制2元素加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTADD2, element.m_ElementAdd2);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 100 without spacers; registered under ATTR_ELEMENTADD3.
                element.m_ElementAdd3 = System.Convert.ToInt32(temp); ++col;//克制3元素加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTADD3, element.m_ElementAdd3);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 101 without spacers; registered under ATTR_ELEMENTADD4.
                element.m_ElementAdd4 = System.Convert.ToInt32(temp); ++col;//克制4元素加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTADD4, element.m_ElementAdd4);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 102 without spacers; registered under ATTR_ELEMENTADD5.
                element.m_ElementAdd5 = System.Convert.ToInt32(temp); ++col;//克制5元素加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTADD5, element.m_ElementAdd5);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 103 without spacers; the last ElementAdd value.
                element.m_ElementAdd6 = System.Convert.ToInt32(temp); ++col;//克制6元素加成
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTADD6, element.m_ElementAdd6);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 104 without spacers; the Sub values pair with the Add values by their
                // number.
                element.m_ElementSub1 = System.Convert.ToInt32(temp); ++col;//被克制1元素减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTSUB1, element.m_ElementSub1);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 105 without spacers; registered under ATTR_ELEMENTSUB2.
                element.m_ElementSub2 = System.Convert.ToInt32(temp); ++col;//被克制2元素减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTSUB2, element.m_ElementSub2);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 106 without spacers; registered under ATTR_ELEMENTSUB3.
                element.m_ElementSub3 = System.Convert.ToInt32(temp); ++col;//被克制3元素减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTSUB3, element.m_ElementSub3);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 107 without spacers; registered under ATTR_ELEMENTSUB4.
                element.m_ElementSub4 = System.Convert.ToInt32(temp); ++col;//被克制4元素减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTSUB4, element.m_ElementSub4);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 108 without spacers; registered under ATTR_ELEMENTSUB5.
                element.m_ElementSub5 = System.Convert.ToInt32(temp); ++col;//被克制5元素减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTSUB5, element.m_ElementSub5);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Column 109 without spacers; the last value registered through AddEnumAttr.
                element.m_ElementSub6 = System.Convert.ToInt32(temp); ++col;//被克制6元素减免
                element.AddEnumAttr(Attr.ENUM_ATTR.ATTR_ELEMENTSUB6, element.m_ElementSub6);

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // The last five fields are plain strings kept as raw cell text and not registered
                // through AddEnumAttr. Without spacers they occupy columns 110 to 114.
                element.m_HeroSound = temp; ++col;//战斗内台词

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Raw text from column 111 when no spacers are present.
                element.m_HeroUISound = temp; ++col;//界面内台词

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Raw text from column 112 in a table without spacers.
                element.m_HeroGetSound = temp; ++col;//高频台词

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // Raw text from column 113 in a table without spacers.
                element.m_MingqiangSound = temp; ++col;//名枪台词

                readType = arrText[rowType][col];
                readKey = arrText[rowKey][col];
                if (readType == string.Empty && readKey == string.Empty) {
                    ++col;
                }
                if (col > arrText[rowKey].Length) {
                    continue;
                }
                temp = arrText[row][col];
                // This is the last column read. Cells further right in a row are never looked at,
                // so a table without spacers uses columns 0 to 114.
                element.m_BigMapSound = temp; ++col;//大地图台词


            } catch (System.FormatException e) {
                // Only FormatException lands here. The break stops the whole load, so rows after
                // the bad one are never read, while rows already added stay in m_Data.
                string strtemp;
                // col still indexes the failing cell, because the ++col after each conversion is
                // skipped when that conversion throws.
                string value = arrText[row][col];
                string readType = arrText[rowType][col];
                string readKey = arrText[rowKey][col];
                // The message gives the key-row header as row, the data row index as line, the raw
                // cell as data and the type-row header as change. Example: a bad cell in array row
                // 5 is logged with line[5].
                strtemp = "error:table[Hero]row[" + readKey + "] line[" + row + "] data[" + value + "] change[" + readType + "]error!";
                Debug.LogError(strtemp);
                strtemp = e.Message;
                // Leaving the loop here means the element being built is discarded and never
                // passed to _addItem.
                break;
            }
            //成功则检测是否有重复
            if (!_addItem(element.m_ID, element)) {
                // On a repeated ID, _addItem has already logged it and kept the earlier element,
                // and this break skips every later row.
                break;
            }
            if (m_Data.Count == 0) {
                string strError = "error:table[Hero size =0 error!";
                Debug.LogError(strError);
                return;
            }
        }//end row
    }

    /// <summary>
    /// Stores element under ID unless the key already exists. On a repeat it logs the ID and
    /// returns false, leaving the stored element as it was. Both loaders go through here, so
    /// neither overwrites an entry.
    /// </summary>
    bool _addItem( int ID, CData_Hero_Element element) {
        // ContainsKey comes before the write so the first element loaded for an ID wins; the
        // indexer alone would silently replace it.
        if (m_Data.ContainsKey(ID)) {
            string strError = "error:table[Hero]ID[" + ID + "] repeat error!";
            Debug.LogError(strError);
            return false;
        }
        // After the ContainsKey check, this assignment inserts a new key rather than replacing
        // one.
        m_Data[ID] = element;
        return true;
    }
    /// <summary>
    /// Returns the live dictionary, so entries a caller adds, changes or removes are what
    /// GetValue_ByID and Serialize see afterwards.
    /// </summary>
    public Dictionary<int, CData_Hero_Element> GetAll() {
        return m_Data;
    }

    /// <summary>
    /// Never returns null. A missing ID yields a freshly constructed element that is not stored in
    /// m_Data, so each miss allocates a new object and edits to it do not persist. A caller that
    /// must tell a miss from a hit can check GetAll().ContainsKey first.
    /// </summary>
    public CData_Hero_Element GetValue_ByID(int ID) {
        if (m_Data.ContainsKey(ID)) {
            return m_Data[ID];
        }

        // Each call on a missing ID builds a separate default element, so two misses return two
        // different objects.
        return new CData_Hero_Element();
    }

    /// <summary>
    /// Each element reads its own fields from the shared Packet, and the loop runs until Position
    /// reaches Size, so the data carries no element count. Unlike the text loader, a repeated ID
    /// does not stop the loop. m_Data is not cleared here, so entries already present stay and any
    /// ID among them is refused.
    /// </summary>
    public override void LoadData(byte[] bytes) {
        Packet pack = new Packet(bytes);
        // The loop depends on UnSerialize moving Position forward past exactly one element per
        // pass.
        while (pack.Position < pack.Size) {
            CData_Hero_Element element = new CData_Hero_Element();
            element.SetError(false);
            // Reads the element's fields from the current packet position; the fields arrive in
            // whatever order the element's Serialize wrote them.
            element.UnSerialize(pack);

            // The result is ignored, so a repeated ID is logged by _addItem, dropped, and reading
            // goes on with the next element.
            _addItem(element.m_ID, element);
        }//end row
    }

    /// <summary>
    /// Writes the elements into sPack one after another in m_Data's enumeration order, with no
    /// count or separator between them. LoadData(byte[]) reads that sequence back until the
    /// packet's end.
    /// </summary>
    public override void Serialize(ref Packet sPack) {
        foreach (var kv in m_Data) {
            // Passing sPack by ref lets an element's Serialize replace the packet reference, and
            // the next element then writes to whatever packet the previous one left in place.
            kv.Value.Serialize(ref sPack);
        }
    }
}
