/// <summary>
/// Plain data holder pairing a talk ID with a start time and duration, each kept in a private field
/// behind a read-write property.
/// </summary>
public class C2DTalk {
    /// <summary>
    /// Values are stored unchecked, so zero or negative times pass through.
    /// </summary>
    public C2DTalk(float startTm, float durTm, int talkID) {
    	m_durTm = durTm;
    	m_startTm = startTm;
    	m_talkID = talkID;
    }

    float m_durTm;

    public float durTm {
        get { return this.m_durTm; }
        set { m_durTm = value; }
    }

    float m_startTm;

    public float startTm {
        get { return this.m_startTm; }
        set { m_startTm = value; }
    }
    
    int m_talkID;

    public int talkID {
        get { return this.m_talkID; }
        set { m_talkID = value; }
    }
}
