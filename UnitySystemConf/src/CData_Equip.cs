/*
 * Loads the equipment attribute table into a dictionary keyed by equipment ID and answers lookups
 * from it. Init clears the dictionary and asks ConfFact for the "Equip.unity3d" config, passing
 * the singleton's text loader as the callback. The text loader walks a grid that starts with
 * header rows. It converts each data row's cells in a fixed column order into a
 * CData_Equip_Element and stores it through _addItem, which rejects repeated IDs. A second path
 * rebuilds the dictionary from a Packet in the layout Serialize writes, so the two byte methods
 * must agree on element order and layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


////////////////////////////////////////////////////////////////
//装备属性表
public class CData_Equip : CData_VirBase
{
    /// <summary>
    /// Shared instance, created on the first GetInstance call. The constructor is public, so other
    /// instances with their own m_Data can still exist.
    /// </summary>
    private static CData_Equip	m_Instance =null;
    /// <summary>
    /// Holds every loaded row keyed by m_EquipID. Both loaders write here through _addItem, and
    /// GetAll hands out this same object.
    /// </summary>
    private Dictionary<int, CData_Equip_Element> m_Data = new Dictionary<int, CData_Equip_Element>();
    
    public CData_Equip()
    {
        
    }
    /// <summary>
    /// Creates the instance on the first call and returns that same instance on every later call.
    /// </summary>
    public static CData_Equip GetInstance()
    {
        if(m_Instance==null)
        {
            m_Instance = new CData_Equip();
        }
        return m_Instance;
    }

    public void Init()
    {
        // Clears this instance's rows but hands the singleton's LoadData to ReqConf. The
        // dictionary cleared here and the one later filled are the same only when Init is called
        // on GetInstance().
        m_Data.Clear();
        ConfFact.ReqConf("Equip.unity3d",GetInstance().LoadData);
    }

    /// <summary>
    /// Parses the text form of the table: row 1 holds table names, row 2 holds field names, and
    /// data begins at row 3. Each row fills EquipID, Type and Ability, then forty stats in a fixed
    /// column order, and each stat is also stored by index 0 to 39 through AddEnumAttr. A bad
    /// number or a repeated ID stops the whole load, and rows added before it stay in place.
    /// </summary>
    public override void LoadData(string szText)
    {
        // The result is a jagged array of rows of cells; the column cursor below is bounded only
        // by the width of header row 1.
        string[][] table = SystemTextManager.GetTableArray(szText);
        //加载装备属性表
            
        for(int i = 3; i < table.Length; i++)
        {
            // Only a first cell that is exactly "\n" counts as a blank row; such a row is skipped
            // before any element is built.
            if(table[i][0].Equals("\n"))
            {
                //此行为空
                continue;
            }
            CData_Equip_Element element = new CData_Equip_Element();
            element.SetError(false);
            // j is the column cursor shared by every field below. It advances one column per
            // field, plus one more where a header column is blank, and the catch block uses it to
            // report the failing cell.
            int j = 0;

            try
            {
               	string tablename = table[1][j];
		        string fieldname = table[2][j];
		        // A column whose table-name and field-name headers are both empty is a spacer and
		        // is skipped. Example: if column 0 has empty headers, j moves to 1 and the ID is
		        // read from column 1, shifting every later field one column right. Only one spacer
		        // is skipped per field, since the headers at the new j are not checked again.
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        // Past the header width, continue abandons the row, so its partly filled element
		        // is never added.
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        string data = table[i][j];
		        // Only the ID cell has newline characters stripped before conversion; every other
		        // cell goes to Convert.ToInt32 as it is.
		        data = data.Replace("\n","");
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, which the
                // catch below logs. An OverflowException for a number outside the int range is not
                // caught here.
                element.m_EquipID = Convert.ToInt32(data);
		        j++;
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
                // Type and Ability are stored only in their named fields; they get no AddEnumAttr
                // index.
                element.m_Type = Convert.ToInt32(data);
		        j++;
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
                element.m_Ability = Convert.ToInt32(data);
		        j++;
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_Hp = Convert.ToInt32(data);
                j++;
                // Indexes start at 0 with Hp and rise by one per stat in column order, up to 39
                // for DevilHurtSub. A column inserted into the table needs a matching read here
                // and a shifted index for every stat after it.
                element.AddEnumAttr(0,element.m_Hp);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_Att = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(1,element.m_Att);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_LightDef = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(2,element.m_LightDef);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_DarkDef = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(3,element.m_DarkDef);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_LightThrough = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(4,element.m_LightThrough);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_DarkThrough = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(5,element.m_DarkThrough);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_HitOdds = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(6,element.m_HitOdds);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_Dodge = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(7,element.m_Dodge);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_Sorb = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(8,element.m_Sorb);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_Crit = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(9,element.m_Crit);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_CritSub = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(10,element.m_CritSub);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_CritMultAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(11,element.m_CritMultAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_CritMultSub = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(12,element.m_CritMultSub);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_TreatAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(13,element.m_TreatAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_BeTreatAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(14,element.m_BeTreatAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_HpPer = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(15,element.m_HpPer);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_AttPer = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(16,element.m_AttPer);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_LightDefPer = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(17,element.m_LightDefPer);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_DarkDefPer = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(18,element.m_DarkDefPer);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_LightHurtAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(19,element.m_LightHurtAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_DarkHurtAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(20,element.m_DarkHurtAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_LightHurtSub = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(21,element.m_LightHurtSub);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_DarkHurtSub = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(22,element.m_DarkHurtSub);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_FloatRes = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(23,element.m_FloatRes);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_SilenceRes = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(24,element.m_SilenceRes);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_DizzyRes = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(25,element.m_DizzyRes);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_PushRes = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(26,element.m_PushRes);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_Block = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(27,element.m_Block);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_RealDamage = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(28,element.m_RealDamage);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_BaseMp = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(29,element.m_BaseMp);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_HpPassGrowth = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(30,element.m_HpPassGrowth);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_MpPassGrowth = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(31,element.m_MpPassGrowth);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_HumanHurtAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(32,element.m_HumanHurtAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_BloodHurtAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(33,element.m_BloodHurtAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_WolfHurtAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(34,element.m_WolfHurtAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_DevilHurtAdd = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(35,element.m_DevilHurtAdd);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_HumanHurtSub = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(36,element.m_HumanHurtSub);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_BloodHurtSub = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(37,element.m_BloodHurtSub);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_WolfHurtSub = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(38,element.m_WolfHurtSub);
		        tablename = table[1][j];
		        fieldname = table[2][j];
		        if(tablename == string.Empty && fieldname == string.Empty)
		        {
		            j++;
		        }
		        if(j>table[1].Length)
		        {
		            continue;
		        }
		        data = table[i][j];
		        element.m_DevilHurtSub = Convert.ToInt32(data);
                j++;
                element.AddEnumAttr(39,element.m_DevilHurtSub);
                // The element is stored only after every column has converted. A repeated ID is
                // logged inside _addItem, and break then ends the load, so the rows after the
                // duplicate are not read.
                if (_addItem(element.m_EquipID, element) == false)
                {
                    break;
                }
            }
            catch (FormatException ex)
            {
                string log;
                // j still points at the column whose conversion failed, so the log names that
                // column's headers, the row index i and the raw cell text.
                string data = table[i][j];
                string tablename = table[1][j];
                string fieldname = table[2][j];
                log = "error:table[Equip]row[" + tablename + "] line["+i+"] data[" + data + "] change[" + fieldname + "]error!";
                Debug.LogError(log);
                log = ex.Message;
                // One bad cell stops the loop for all remaining rows; rows already added stay in
                // m_Data.
                break;
            }
            if (m_Data.Count == 0)
            {
                string log = "error:table[Equip size =0 error!";
                Debug.LogError(log);
                return;
            }
        }
        
    }
    
    /// <summary>
    /// When the ID is already present, logs and returns false, keeping the first row with that ID;
    /// otherwise inserts the element and returns true.
    /// </summary>
    private bool _addItem(int EquipID,CData_Equip_Element element)
    {
		if(m_Data.ContainsKey(EquipID))
		{
		    string log = "error:table[Equip]EquipID[" +EquipID +"] repeat error!";
		    Debug.LogError(log);
			return false;
		}
		m_Data[EquipID] =element;
		return true;
    }

//接口
    /// <summary>
    /// 对外接口获取所有装备配置数据
    /// </summary>
    public Dictionary<int, CData_Equip_Element> GetAll() 
    { 
        // Returns the live dictionary rather than a copy, so a caller's changes alter what every
        // later lookup sees.
        return m_Data; 
    }
        
    /// <summary>
    /// 根据装备ID获取装备信息
    /// </summary>
    /// <param name="EquipID">装备ID</param>
    public CData_Equip_Element GetValue_ByEquipID(int EquipID) 
    {
            // An unknown ID yields a new default element instead of null, so each miss creates a
            // fresh object.
            if(m_Data.ContainsKey(EquipID))
            {
                return m_Data[EquipID];
            }
            return new CData_Equip_Element();
    }
        

    //加载装备属性表	
    public override void LoadData(byte[] bytes)
    {        
        // Reads elements back to back until the packet's position reaches its size. There is no
        // count prefix, so each UnSerialize call must consume exactly one element's ints.
        Packet sPack = new Packet(bytes);
        
        while(sPack.Position < sPack.Size)
        {
            CData_Equip_Element element = new CData_Equip_Element();
            // Clears the error flag before filling, as the text loader does.
            element.SetError(false);
            element.UnSerialize(sPack);
            // The result of _addItem is ignored, so a repeated ID is logged and dropped while
            // loading continues, unlike the text loader, which stops. m_Data is not cleared first,
            // so these rows are added to whatever is already loaded.
            _addItem(element.m_EquipID, element);
        }
    }

    public override void Serialize(ref Packet sPack)
    {
        // Writes each element in dictionary enumeration order with nothing between elements, which
        // is the layout the byte loader reads until the end of the packet.
        foreach (KeyValuePair<int, CData_Equip_Element> kvp in m_Data) 
        { 
            kvp.Value.Serialize(ref sPack);
        }
    }
    //加载装备属性表结束
}


//装备属性表结束
