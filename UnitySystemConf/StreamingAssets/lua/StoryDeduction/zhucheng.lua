-- zhucheng.lua: the main city's part. LuaGameMain takes this file's presence (with zzzluaend.lua) as a
-- finished extraction of the scripts.

MainCity = { exits = 0 }

-- UIMainCity.ExitMainCity calls this on each scene load that leaves the city. The city's scene is built
-- by the C# side; the scripts keep no object of it, so leaving only counts the visit.
function funcExitMainCity()
    MainCity.exits = MainCity.exits + 1
end
