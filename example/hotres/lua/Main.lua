-- Hot-update content: the first script the game runs; calls a few bindings and prints what they get.
function Main()
	local enc = LuaFramework.DESEncrypt.encrypt("http://127.0.0.1/hello")
	print("Main.lua: DESEncrypt.encrypt -> " .. enc)
	print("Main.lua: DESEncrypt.decrypt -> " .. LuaFramework.DESEncrypt.decrypt(enc))
	LuaFramework.CryptoPrefs.SetString("main_lua_key", "stored by Main.lua")
	print("Main.lua: CryptoPrefs.GetString -> " .. LuaFramework.CryptoPrefs.GetString("main_lua_key"))
	print("Main.lua: GameManager.GetBuffKeyLen -> " .. LuaFramework.GameManager.GetBuffKeyLen())
	print("Main.lua: UpdateManager.Instance.hotresUpdateUrl -> " .. tostring(UpdateManager.Instance.hotresUpdateUrl))
end
