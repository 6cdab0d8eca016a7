// Stand-in for the game's server: the tutorial's steps.
//
// The client keeps the last guide it finished as the rookie step (5001's m_ucRookieStep, 0xff when the tutorial is
// done) and reports each new one with 1186 (u8 step, no reply): CTutorial.FinishGuide after a guide's last step,
// CBattlePause when the player leaves the first tutorial battle. The record keeps the highest step reported, so a
// guide done is not shown again at the next login; a step below the record's is logged and not taken.
using System;
using System.Collections.Generic;

public static class Tutorial
{
    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, SaveRookieStep);
    }

    // 1186: u8 the rookie step (C2SReqSaveRookieStep); no reply.
    static void SaveRookieStep(Session session, Packet body)
    {
        Account a = session.Account;
        if (a == null) { return; }
        byte step = body.GetByte();
        if (step > a.RookieStep)
        {
            a.RookieStep = step;
            session.Server.Log("rookie step " + step + " kept for " + a.Key);
        }
        else
        {
            session.Server.Log("rookie step " + step + " not taken: " + a.Key + " is at " + a.RookieStep);
        }
    }
}
