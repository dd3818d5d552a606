/*
 * Tests run the Lua bindings against a fresh LuaState and files under a temp directory, covering
 * CryptoPrefs, DESEncrypt, PathData, List of Type and UpdateManager. The constructor points the
 * persistent data path at a per-test folder, clears the UpdateManager singleton and binds all
 * wrappers; Dispose closes the state and deletes the folder. Run wraps a Lua body as a function T,
 * calls it with the given arguments and returns its results. E, Dict and Records build version
 * entries and their binary list, which ParseVersion reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests : IDisposable
{
    readonly LuaState L;
    readonly string dir;

    public LuaTests()
    {
        PlayerLoop.Reset();
        // A unique folder per test keeps written version lists and prefs apart.
        dir = Path.Combine(Path.GetTempPath(), "luatests-" + Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = dir;
        Directory.CreateDirectory(Util.DataPath);
        Directory.CreateDirectory(Util.DataZipPath);
        // Clearing the singleton makes Instance build a new manager with empty version tables.
        UpdateManager._instance = null;
        L = new LuaState();
        L.Start();
        LuaBinder.Bind(L);
    }

    public void Dispose()
    {
        L.Dispose();
        Directory.Delete(dir, true);
    }

    object[] Run(string body, params object[] args)
    {
        // The body is compiled as the body of a vararg function, so it can read its arguments
        // through ....
        L.DoString("function T(...) " + body + " end");
        return L.GetFunction("T").Call(args);
    }

    static FileEntity E(string name, int module, long size, string md5 = "m")
    {
        // Every entry shares check "c" + md5 and positions 3 and 9, which tests compare after
        // parsing.
        return new FileEntity { fileName = name, module = module, size = size, md5 = md5, check = "c" + md5, startPos = 3, endPos = 9 };
    }

    static Dictionary<string, FileEntity> Dict(params FileEntity[] es)
    {
        return es.ToDictionary(e => e.fileName);
    }

    static byte[] Records(params FileEntity[] es)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        // Layout: a count, then per entry name, md5, size, check, module, startPos, endPos;
        // strings are length-prefixed by BinaryWriter.
        w.Write(es.Length);
        foreach (var e in es)
        {
            w.Write(e.fileName); w.Write(e.md5); w.Write(e.size); w.Write(e.check);
            w.Write(e.module); w.Write(e.startPos); w.Write(e.endPos);
        }
        return ms.ToArray();
    }

    [Fact]
    public void CryptoPrefs_FromLua_StoresEncryptedAndSurvivesSave()
    {
        var r = Run(@"local P = LuaFramework.CryptoPrefs
            P.SetInt('i', 7.9) P.SetFloat('f', 1.5) P.SetString('s', '你好')
            assert(P.GetInt('i') == 7 and P.GetFloat('f') == 1.5 and P.GetString('s') == '你好')
            assert(P.GetInt('no') == 0 and P.GetInt('no', 5) == 5 and P.GetFloat('no', 2.5) == 2.5)
            assert(P.GetString('no') == '' and P.GetString('no', 'd') == 'd')
            local o = P.New() o:SetAppStr('a', 'x') assert(o:GetAppStr('a') == 'x' and P.GetString('a') == 'x')
            assert(P.HasKey('s')) P.DeleteKey('s') assert(not P.HasKey('s') and P.GetString('s') == '')
            local ok, err = pcall(P.GetInt, 'i', 1, 2)
            P.Save()
            return ok, err, pcall(P.SetInt, 'i')");
        // GetInt with three arguments and SetInt with one are both rejected by the binding.
        Assert.Equal(false, r[0]);
        Assert.Contains("invalid arguments to method: LuaFramework.CryptoPrefs.GetInt", (string)r[1]);
        Assert.Equal(false, r[2]);
        // The stored prefs value is the encrypted text of the truncated 7, not the plain number.
        Assert.Equal(DESEncrypt.encrypt("7"), PlayerPrefs.GetString("i"));

        // Resetting the loop and path shows the saved values survive; Lua numbers return as
        // double.
        PlayerLoop.Reset();
        Application.persistentDataPath = dir;
        Assert.Equal(new object[] { 7.0, 1.5, "x" }, Run("local P = LuaFramework.CryptoPrefs return P.GetInt('i'), P.GetFloat('f'), P.GetString('a')"));
    }

    [Fact]
    public void DESEncrypt_FromLua_RoundTripsAndKeyChangesOutput()
    {
        string key = DESEncrypt.KEY;
        var r = Run(@"local D = LuaFramework.DESEncrypt
            local s = 'http://127.0.0.1:8080/res?a=1'
            local e1 = D.encrypt(s)
            assert(D.decrypt(e1) == s)
            local k = D.KEY D.KEY = '87654321'
            local e2 = D.encrypt(s)
            assert(D.decrypt(e2) == s)
            D.KEY = k
            return e1, e2");
        // The Lua code restored the key, so the C# field is unchanged.
        Assert.Equal(key, DESEncrypt.KEY);
        Assert.NotEqual(r[0], r[1]);
        // The first ciphertext was made with the default key, so C# decrypts it.
        Assert.Equal("http://127.0.0.1:8080/res?a=1", DESEncrypt.decrypt((string)r[0]));
    }

    [Fact]
    public void PathData_FromLua_FieldsAndGetMethods()
    {
        var r = Run(@"local p = PathData.New()
            p.id = 2.7 p.pathTime = 1.5 p.is3D = true
            p.wayPoints = { {x = 1, y = 2, z = 3}, {x = -4, y = 5, z = 6} }
            p.pathEvents = {'a', 'b'} p.animSpeeds = {0.5, 2}
            assert(p.id == 2 and p.pathTime == 1.5 and p.is3D == true and p.pathEvents[2] == 'b')
            local ok1 = pcall(function() p.is3D = 1 end)
            local ok2 = pcall(function() p.nothing = 1 end)
            local f = p:GetFlipWayPoints()
            assert(f[1].x == -1 and f[1].y == -2 and f[1].z == 3 and f[2].x == 4 and f[2].y == -5)
            assert(p:GetCurWayPoints()[2].y == 5)
            assert(p:GetCurve() == p.curve and p:GetCatmullRomCurve() == p.catmullCurve)
            assert(not pcall(p.GetCurve, p, 1))
            return p, ok1, ok2");
        var p = (PathData)r[0];
        // Setting a bool field to a number and setting an unknown field both fail.
        Assert.Equal(new object[] { false, false }, r.Skip(1));
        Assert.True(p.is3D);
        Assert.Equal(new[] { 0.5f, 2f }, p.animSpeeds);
        Assert.Equal(new Vector3(-4, 5, 6), p.wayPoints[1]);
        // Flipping negates x and y and keeps z: (-4, 5, 6) becomes (4, -5, 6).
        Assert.Equal(new Vector3(4, -5, 6), p.flipWayPoints[1]);
        // Both curves hold the same array as wayPoints.
        Assert.Same(p.wayPoints, p.curve.points);
        Assert.Same(p.wayPoints, p.catmullCurve.points);
    }

    [Fact]
    public void UpdateManager_FromLua_ParsesWrittenListAndAnswersModules()
    {
        var um = UpdateManager.Instance;
        um.SetLocalVersion(Dict());
        um.SetRemoteVersion(Dict(E("a.zip", 0x8, 100), E("b.zip", 0x10, 50), E("c.zip", 0, 7)));
        // Updating module 8 writes a list with the module-8 and module-0 entries and leaves out
        // b.zip of module 16.
        um.UpdateVersion(0x8);
        var d = (Dictionary<string, FileEntity>)Run(@"local f = io.open(..., 'rb')
            local d = UpdateManager.ParseVersion(f:read('a'), 'http://127.0.0.1/r')
            f:close() return d", Path.Combine(Util.DataPath, "version.txt"))[0];
        Assert.Equal(new[] { "a.zip", "c.zip" }, d.Keys.OrderBy(k => k));
        // The file URL is the base URL, a slash and the file name.
        Assert.Equal("http://127.0.0.1/r/a.zip", d["a.zip"].fileUrl);
        Assert.Equal((100L, "m", 3u, 9u), (d["a.zip"].size, d["a.zip"].md5, d["a.zip"].startPos, d["a.zip"].endPos));
        foreach (var e in d.Values) um.InsertUpdateBundle(e.fileName, e);
        var r = Run(@"local U = UpdateManager.Instance
            assert(U == UpdateManager._instance)
            return U:NeedUpdate(8), U:NeedUpdate(16), U:NeedUpdate(0), U:GetUpdateModuleAssetsSize(24), U:GetModuleFileEntity(8)");
        // Only a.zip of module 8 was inserted with size, so mask 24 (8 | 16) totals 100; module 0
        // and 16 need nothing.
        Assert.Equal(new object[] { true, false, false, 100.0 }, r.Take(4));
        Assert.Equal("a.zip", ((List<FileEntity>)r[4]).Single().fileName);
    }

    [Fact]
    public void UpdateManager_SizeCacheHoldsUntilUpdateVersion()
    {
        var um = UpdateManager.Instance;
        um.InsertUpdateBundle("a.zip", E("a.zip", 0x8, 100));
        Assert.Equal(100, um.GetUpdateModuleAssetsSize(0x18));
        um.InsertUpdateBundle("b.zip", E("b.zip", 0x10, 50));
        // The size for mask 24 is cached, so adding b.zip does not change it yet.
        Assert.Equal(100, um.GetUpdateModuleAssetsSize(0x18));
        um.SetLocalVersion(Dict());
        um.SetRemoteVersion(Dict());
        um.UpdateVersion(0x20);
        // UpdateVersion clears the cache; both bundles now count, 100 + 50.
        Assert.Equal(150, um.GetUpdateModuleAssetsSize(0x18));
    }

    [Fact]
    public void UpdateManager_RealSizeSkipsZipWithSameMd5()
    {
        File.WriteAllText(Path.Combine(Util.DataZipPath, "a.zip"), "aaa");
        File.WriteAllText(Path.Combine(Util.DataZipPath, "b.zip"), "bbb");
        string md5 = Util.md5file(Path.Combine(Util.DataZipPath, "a.zip"));
        // The expected hash of the three-byte file that all three entries then claim.
        Assert.Equal("47bce5c74f589f4867dbd57e9ca9f808", md5);
        var um = UpdateManager.Instance;
        um.InsertUpdateBundle("a.zip", E("a.zip", 0x8, 100, md5));
        um.InsertUpdateBundle("b.zip", E("b.zip", 0x8, 20, md5));
        um.InsertUpdateBundle("c.zip", E("c.zip", 0x8, 3, md5));
        // a.zip exists with a matching hash and is skipped; b.zip differs and c.zip is missing, so
        // 20 + 3.
        Assert.Equal(23, um.GetRealUpdateModuleSize(0x8));
    }

    [Fact]
    public void ParseVersion_SkipsNameOutsideFolderAndKeepsAlignment()
    {
        // Names that leave the folder are dropped, but their fields are still read so ok.zip is
        // parsed from the right offset.
        var d = UpdateManager.ParseVersion(Records(E("../x.zip", 1, 5, "bad"), E("/etc/y.zip", 1, 6), E("ok.zip", 2, 8, "good")), "u");
        Assert.Equal("ok.zip", d.Keys.Single());
        Assert.Equal((8L, "good", 2, 3u, 9u), (d["ok.zip"].size, d["ok.zip"].md5, d["ok.zip"].module, d["ok.zip"].startPos, d["ok.zip"].endPos));
    }

    [Fact]
    public void UpdateVersion_KeepsOtherModulesLocalAndTakesThisModulesRemote()
    {
        var um = UpdateManager.Instance;
        um.SetLocalVersion(Dict(E("x.zip", 0x10, 1, "lx"), E("y.zip", 0x8, 2, "old"), E("z.zip", 0, 3, "lz")));
        um.SetRemoteVersion(Dict(E("y.zip", 0x8, 4, "new"), E("w.zip", 0x10, 5, "rw"), E("z.zip", 0, 6, "rz")));
        um.UpdateVersion(0x8);
        var d = UpdateManager.ParseVersion(File.ReadAllBytes(Path.Combine(Util.DataPath, "version.txt")), "u");
        // x.zip of another module keeps its local entry, y.zip of this module and z.zip of module
        // 0 take the remote one, and w.zip is left out.
        Assert.Equal("lx,new,rz", string.Join(",", new[] { "x.zip", "y.zip", "z.zip" }.Select(k => d[k].md5)));
        Assert.Equal(3, d.Count);
    }

    [Fact]
    public void ListOfTypes_FromLua_AddCountIndexAndRangeError()
    {
        var r = Run(@"local a, b = ...
            local l = System.Collections.Generic.List_System_Type.New()
            l:Add(a) l:Add(b)
            assert(l.Count == 2 and l[0] == a and l[1] == b)
            l[0] = b
            local ok, err = pcall(function() return l[2] end)
            return l, ok, err", typeof(int), typeof(string));
        Assert.Equal(new[] { typeof(string), typeof(string) }, (List<Type>)r[0]);
        Assert.Equal(false, r[1]);
        Assert.Contains("out of range", (string)r[2]);
    }
}
