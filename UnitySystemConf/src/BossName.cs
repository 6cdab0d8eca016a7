//Boss头顶名字属性
public class BossName
{
    /// <summary>
    /// Time the name appears; Reset sets it to -1, and IsAlreadyReset treats exactly that value as
    /// the cleared marker.
    /// </summary>
    private float m_fShowTm;		//出现时间
    private float m_fdurTm;			//持续时间
    private int m_iMonsterID;		//怪ID
    private string m_sEff1;			//特效1
    private string m_sEff2;			//特效2

    /// <summary>
    /// Stores all five values as given, with no checks, so an empty record can also be built this
    /// way.
    /// </summary>
    public BossName(float showTm, float durTm, int monID, string eff1, string eff2)
    {
        m_fShowTm = showTm;
        m_fdurTm = durTm;
        m_iMonsterID = monID;
        m_sEff1 = eff1;
        m_sEff2 = eff2;
    }

    public float ShowTm
    {
        get { return m_fShowTm; }
        set { m_fShowTm = value; }
    }

    public float DurTm
    {
        get { return m_fdurTm; }
        set { m_fdurTm = value; }
    }

    public int MonsterID
    {
        get { return m_iMonsterID; }
        set { m_iMonsterID = value; }
    }

    public string Eff1
    {
        get { return m_sEff1; }
        set { m_sEff1 = value; }
    }

    public string Eff2
    {
        get { return m_sEff2; }
        set { m_sEff2 = value; }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        // Using -1 as the marker means a record built with a show time of -1 also reads as reset.
        m_fShowTm = -1;
        m_fdurTm = 0;
        m_iMonsterID = 0;
        m_sEff1 = null;
        m_sEff2 = null;
    }

    public bool IsAlreadyReset()
    {
        // The exact float comparison works because Reset assigns the literal -1, which a float
        // holds exactly.
        return m_fShowTm == -1;
    }
}
