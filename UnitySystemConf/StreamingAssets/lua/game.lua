-- game.lua: the one script LuaGameMain runs (DoFile("game")); package.path is this folder, so the story
-- scripts under StoryDeduction/ come in with require. The C# side calls these globals by name:
--   GameAll.OnInitOK                 once this file has run (LuaGameMain.OnResourceInited)
--   LuaLineEffects()                 the effect prefabs the stories use, preloaded with the battle's art
--   funcExitMainCity()               on each scene load that leaves the main city (StoryDeduction/zhucheng.lua)
--   <EctypeMonster m_ScriptPath>(h)  a stage's story, h the main hero id (SelHeroFrame, BetterMain)
--   gamestar_man(h), gamestar_woman(h)  the opening's second half for the hero chosen at its pause

require "StoryDeduction.zhucheng"
require "StoryDeduction.opening"
require "StoryDeduction.border"

GameAll = {}

function GameAll.OnInitOK()
end

-- ResourceManager.InitPreLoadFightRes takes each returned value as one prefab name: separate strings,
-- never a table or nil.
function LuaLineEffects()
    return StoryEffects.Portal, StoryEffects.Slash, StoryEffects.Arrows, StoryEffects.Howl
end
