-- game.lua: the first script LuaGameMain runs (DoFile("game")). For now it holds only what the C# side
-- calls during the start; the story scripts come with a later issue.

GameAll = {}

-- LuaGameMain.OnResourceInited calls "GameAll.OnInitOK" once this file has run.
function GameAll.OnInitOK()
end

-- ResourceManager.InitPreLoadFightRes preloads each returned name as an art prefab. No story effects
-- are written yet, so it returns none.
function LuaLineEffects()
end
