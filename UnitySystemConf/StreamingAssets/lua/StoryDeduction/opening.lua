-- opening.lua: the new account's opening (ectype 3's story, EctypeMonster m_ScriptPath "story_opening").
-- The two main heroes stand as story models uniID 1 (monster 701, the male) and 20 (monster 702, the
-- female), the ids CLuaFightStoryLine's create-player camera plays. At the pause the story stops and
-- the create-player panel opens; once the player exists, gamestar_man or gamestar_woman goes on for the
-- hero chosen, and when the story's time is over it ends and hands the battle back.

StoryEffects = {
    Portal = "story_fx_portal",
    Slash = "story_fx_slash",
    Arrows = "story_fx_arrows",
    Howl = "story_fx_howl",
}

Opening = {
    Male = 1,
    Female = 20,
    Length = 10,    -- seconds of the whole story (CreateCamera's total time)
    Pause = 4,      -- where the create-player panel opens
    TalkGate = 1901,
    TalkMan = 1902,
    TalkWoman = 1903,
}

function story_opening(mainHeroId)
    local S = StoryLineLua
    S.CreateCamera("BossCamera_opening", 0, Opening.Length)
    -- the black bars, shown by CreateCamera, slide away just before the story hands the battle back
    S.SetBlackLineAnimPlay(Opening.Length - 0.5)
    -- uniID, time, monster, position, rotation, scale, default animation
    S.CreateMonsterModel(Opening.Male, 0, 701, -3, 0, 1, 0, 90, 0, 1, "fight_idle")
    S.CreateMonsterModel(Opening.Female, 0, 702, -3, 0, -1, 0, 90, 0, 1, "fight_idle")
    S.CreateEffect(Opening.Male, 0.5, StoryEffects.Portal)
    S.SetMVTgByTime(Opening.Male, 0.5, -1, 0, 1, 1.5)
    S.SetMVTgByTime(Opening.Female, 0.5, -1, 0, -1, 1.5)
    S.Set2DTalk(0.5, 3, Opening.TalkGate)
    S.SetShake(2, 0.3, 0.5, 0, 20)
    S.SetStoryLinePause(Opening.Pause)
end

-- The chosen hero steps forward, strikes and speaks; the other one is hidden by the C# side.
local function goOn(uniId, effect, talkId)
    local S = StoryLineLua
    local t = Opening.Pause + 0.3
    S.CreateRot(uniId, t, 360, 10, 0, 0)
    S.SetMVTgByTime(uniId, t, 1, 0, 0, 1)
    S.Set2DTalk(t, 4, talkId)
    S.CreateAnim(uniId, t + 1, "attack", 1, 2)
    S.CreateEffect(uniId, t + 1, effect)
    S.SetShake(t + 1.5, 0.2, 0.4, 0, 20)
end

function gamestar_man(mainHeroId)
    goOn(Opening.Male, StoryEffects.Slash, Opening.TalkMan)
end

function gamestar_woman(mainHeroId)
    goOn(Opening.Female, StoryEffects.Arrows, Opening.TalkWoman)
end
