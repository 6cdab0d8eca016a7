-- border.lua: the campaign's first stage's story (EctypeMonster m_ScriptPath "story_wolf_den"): a wolf
-- howls at the den's mouth and a scout warns the heroes, then the fight goes on.

WolfDen = {
    Wolf = 1,
    Length = 5,
    TalkScout = 1911,
}

function story_wolf_den(mainHeroId)
    local S = StoryLineLua
    S.CreateCamera("BossCamera_wolfden", 0, WolfDen.Length)
    S.CreateMonsterModel(WolfDen.Wolf, 0, 1101, 6, 0, 0, 0, 270, 0, 1, "fight_idle")
    S.CreateAnim(WolfDen.Wolf, 0.5, "skill1", 1, 2)
    S.CreateEffect(WolfDen.Wolf, 0.5, StoryEffects.Howl)
    S.Set2DTalk(0.5, 3, WolfDen.TalkScout)
    S.SetBlackLineAnimPlay(WolfDen.Length - 0.5)
end
