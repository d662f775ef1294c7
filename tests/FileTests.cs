/*
 * Checks the house scene's file work against a real temporary folder: reading house JSON, writing
 * OBJ/MTL meshes, drawing debug lines, and loading asset bundles from a zip or a streaming-assets
 * file. Each test sets the data path before loading its scene, because the components read it when
 * the scene starts. Reset between starts clears static scene state, so one file layout can be
 * tried after another.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FileTests : SceneTest
{
    /// <summary>
    /// Set per test instance, so each test writes into its own new folder.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("house").FullName;

    /// <summary>Starts the house scene on this test's folder.</summary>
    void StartHouse()
    {
        PlayerLoop.Reset();
        // Must be set before the scene loads so the reader looks in this folder.
        Application.persistentDataPath = dir;
        Scenes.House();
        Host.Run(Host.Frame);
    }

    [Fact]
    public void HouseDataIsReadFromJson()
    {
        // The unknown key is ignored, and the second room omits area, furniture and pillars yet
        // still parses.
        File.WriteAllText(Path.Combine(dir, "data.json"), @"{""kHouseID"": ""H9"", ""unknown"": 1, ""houseGrounds"": [
            {""groundName"": ""厨房"", ""groundArea"": 8.5, ""groundWalls"": [{""wallKDoors"": [{}], ""wallKWindows"": [{}, {}]}],
             ""groundKFurnitureObjs"": [{""objName"": ""灶台"", ""objCenterPoint"": {""x"": 1.5}}], ""groundKillars"": [{}]},
            {""groundName"": ""书房"", ""groundWalls"": [{}, {}]}]}");
        StartHouse();
        KHouse house = Find<ReadFile>("ReadFile").HouseData;
        Assert.Equal("H9", house.kHouseID);
        Assert.Equal(new[] { "厨房", "书房" }, house.houseGrounds.Select(g => g.groundName));
        KGround kitchen = house.houseGrounds[0];
        Assert.Equal(8.5f, kitchen.groundArea);
        Assert.Equal(2, kitchen.groundWalls[0].wallKWindows.Count);
        Assert.Single(kitchen.groundWalls[0].wallKDoors);
        Assert.Equal(1.5f, kitchen.groundKFurnitureObjs[0].objCenterPoint.x);
        Assert.Single(kitchen.groundKillars);
        Assert.Equal(2, house.houseGrounds[1].groundWalls.Count);

        // Both an empty file and a missing file leave HouseData null.
        File.WriteAllText(Path.Combine(dir, "data.json"), "");
        StartHouse();
        Assert.Null(Find<ReadFile>("ReadFile").HouseData);
        File.Delete(Path.Combine(dir, "data.json"));
        StartHouse();
        Assert.Null(Find<ReadFile>("ReadFile").HouseData);
        // With data.json gone, the scene still writes three "test" lines to FileName.txt.
        Assert.Equal(new[] { "test", "test", "test" }, File.ReadAllLines(Path.Combine(dir, "FileName.txt")));
    }

    [Fact]
    public void SceneMeshesAreExportedAsObjAndMtl()
    {
        StartHouse();
        Find<ExportOBJ>("ExportOBJ").SaveObj();
        string[] obj = File.ReadAllLines(Path.Combine(dir, "House.obj"));
        Assert.Equal(new[] { "g Room", "g Table" }, obj.Where(l => l.StartsWith("g ")));
        // Room and Table add 24 vertices each; OBJ indices start at 1, so Table's first face
        // begins at 25.
        Assert.Equal(48, obj.Count(l => l.StartsWith("v ")));
        Assert.Equal("v -0.5 1 -0.5", obj[2]);
        Assert.Equal("vn -1 0 0", obj.First(l => l.StartsWith("vn ")));
        Assert.Equal(48, obj.Count(l => l.StartsWith("vt ")));
        // Floor is used twice but declared once in House.mtl.
        Assert.Equal(new[] { "usemtl wall", "usemtl floor", "usemtl floor" }, obj.Where(l => l.StartsWith("usemtl")));
        Assert.Equal("f 2/2/2 1/1/1 3/3/3", obj.First(l => l.StartsWith("f ")));
        Assert.Equal("f 26/26/26 25/25/25 27/27/27", obj.SkipWhile(l => l != "g Table").First(l => l.StartsWith("f ")));
        string[] mtl = File.ReadAllLines(Path.Combine(dir, "House.mtl"));
        Assert.Equal(new[] { "newmtl wall", "newmtl floor" }, mtl.Where(l => l.StartsWith("newmtl")));
        Assert.Contains("map_Kd wall.png", mtl);
        // The wall texture is copied beside the MTL that names it.
        Assert.True(File.Exists(Path.Combine(dir, "wall.png")));

        // With Room's UVs cleared, Table's texture indices are no longer offset by 24, while
        // vertex and normal indices still are.
        GameObject.Find("Room").GetComponent<MeshFilter>().sharedMesh.uv = new Vector2[0];
        Find<ExportOBJ>("ExportOBJ").SaveObj();
        Assert.Equal("f 26/2/26 25/1/25 27/3/27", File.ReadLines(Path.Combine(dir, "House.obj")).SkipWhile(l => l != "g Table").First(l => l.StartsWith("f ")));

        File.Delete(Path.Combine(dir, "House.obj"));
        // With every candidate object inactive, no House.obj is written at all.
        foreach (string box in new[] { "Room", "Table", "Marker", "Hidden" })
        {
            GameObject.Find(box).SetActive(false);
        }
        Find<ExportOBJ>("ExportOBJ").SaveObj();
        Assert.False(File.Exists(Path.Combine(dir, "House.obj")));
    }

    [Fact]
    public void DebugLogDrawsEachLineBelowTheLast()
    {
        StartHouse();
        DebugLog log = Find<DebugLog>("DebugLog");
        log.Add("one");
        log.Add("two");
        log.Add("three");
        PlayerLoop.Step(Host.Frame);
        // Each label is drawn 30 pixels below the one before: 0, 30, 60.
        Assert.Equal(new[] { "one 0", "two 30", "three 60" }, GUI.labels.Select(l => l.text + " " + l.rect.y));
    }

    [Fact]
    public void LoadingChainsThreeBundlesFromTheApk()
    {
        string apk = Path.Combine(dir, "game.apk");
        // The zip mimics an APK: entries assets/pro1 to pro3, each naming the prefab it holds.
        using (ZipArchive zip = ZipFile.Open(apk, ZipArchiveMode.Create))
        {
            for (int i = 1; i <= 3; i++)
            {
                using (StreamWriter entry = new StreamWriter(zip.CreateEntry("assets/pro" + i).Open()))
                {
                    entry.WriteLine("pro" + i + ".prefab");
                }
            }
        }
        Application.dataPath = apk;
        Scenes.Bundles();
        Host.Run(Host.Frame);
        Text txt = Find<Text>("LoadingText");
        // The click lands on the load button and starts the chain.
        GUI.Click(new Vector2(100, 50));
        Host.Run(0.1f);
        Assert.Equal("第一", txt.text);
        Assert.True(GameObject.Find("pro1.prefab(Clone)"));
        Host.Run(1.9f);
        // The first step still shows at 2.0 seconds after the click, and the second appears by
        // 2.2.
        Assert.Equal("第一", txt.text);
        Host.Run(0.2f);
        Assert.Equal("第二", txt.text);
        // By 4.3 seconds the third step shows and all three prefabs are instantiated.
        Host.Run(2.1f);
        Assert.Equal("第三", txt.text);
        Assert.True(GameObject.Find("pro2.prefab(Clone)") && GameObject.Find("pro3.prefab(Clone)"));

        PlayerLoop.Reset();
        // A missing archive leaves the loading text null.
        Application.dataPath = Path.Combine(dir, "missing.apk");
        Scenes.Bundles();
        Host.Run(Host.Frame);
        GUI.Click(new Vector2(100, 50));
        Host.Run(0.1f);
        Assert.Null(Find<Text>("LoadingText").text);
    }

    [Fact]
    public void NonCachedBundleInstantiatesItsAssetOrShowsTheError()
    {
        // The folder is per process, so the deleted bundle is certain to be missing on the first
        // run.
        string data = Path.Combine(Path.GetTempPath(), "noncache-" + Environment.ProcessId);
        Directory.CreateDirectory(Path.Combine(data, "StreamingAssets"));
        File.Delete(Path.Combine(data, "StreamingAssets", "ALL.assetbundle"));
        Application.dataPath = data;
        Scenes.Bundle();
        Host.Run(0.2f);
        // The error label names the missing bundle, and nothing is instantiated.
        Assert.Contains(GUI.labels, l => l.text != null && l.text.Contains("ALL.assetbundle"));
        Assert.False(GameObject.Find("chuang1(Clone)"));

        // The bundle now names chuang1, which is placed at the origin with no error label.
        File.WriteAllText(Path.Combine(data, "StreamingAssets", "ALL.assetbundle"), "chuang1\n");
        PlayerLoop.Reset();
        Scenes.Bundle();
        Host.Run(0.2f);
        Assert.Equal(Vector3.zero.ToString(), GameObject.Find("chuang1(Clone)").transform.position.ToString());
        Assert.DoesNotContain(GUI.labels, l => l.text != null);
    }
}
