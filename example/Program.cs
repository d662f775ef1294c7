/*
 * Runs one scene chosen by the first argument and prints what it shows. Each scene method has
 * Scenes build the objects, drives them with 50 ms frames and fake input through Host or
 * PlayerLoop.Step, and reads results back through GameObject.Find by the names Scenes gave. Every
 * scene steps at least one frame after building before it reads script state; Visible, for
 * instance, needs mTrigger.instance, which mTrigger sets only in Start. Find returns only active
 * objects, so each name looked up here must exist and be active at that moment, or the next member
 * access throws.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays the host's part for one scene, builds it, feeds it input, steps its frames and
/// prints what it shows.
/// </summary>
public static class Program
{
    /// <summary>
    /// Returns 0 once a scene has run. It returns 2 with a usage line when there is no argument,
    /// since FirstOrDefault gives null, which no case matches. It also returns 2 for an unknown
    /// name or a missing second argument.
    /// </summary>
    public static int Main(string[] args)
    {
        switch (args.FirstOrDefault())
        {
            case "camera":
                CameraScene();
                return 0;
            // The when clause sends a bad maneuver to default: "exam 6" or "exam x" prints usage
            // and returns 2, while "exam 3" reaches ExamScene(3).
            case "exam" when args.Length > 1 && int.TryParse(args[1], out int maneuver) && maneuver >= 1 && maneuver <= 5:
                ExamScene(maneuver);
                return 0;
            case "house" when args.Length > 1:
                HouseScene(args[1]);
                return 0;
            case "bundles" when args.Length > 1:
                BundlesScene(args[1]);
                return 0;
            case "bundle" when args.Length > 1:
                BundleScene(args[1]);
                return 0;
            default:
                Console.WriteLine("usage: example camera | exam N (1-5) | house DIR | bundles APK | bundle DIR");
                return 2;
        }
    }

    /// <summary>
    /// Each step starts from the camera poses the previous one left. Host.Run(4) is Math.Round(4 /
    /// 0.05) = 80 frames, so the fly-in readings come after 1, 81 and 181 frames. Each Drag lasts
    /// 10 frames. The spread widens the finger gap from 200 to 800 px over 60 frames, and the pinch
    /// narrows it back to 200 over 40.
    /// </summary>
    static void CameraScene()
    {
        Scenes.Camera();
        Host.Run(Host.Frame);
        ShowCameras("start");
        Host.Run(4);
        ShowCameras("fly-in under way");
        Host.Run(5);
        ShowCameras("fly-in over");
        Host.Drag(1, 0.5f, 600, 10);
        ShowCameras("one-finger drag");
        Host.Drag(1, 0.5f, 100, 10);
        ShowCameras("one-finger drag in the bottom 15%");
        Host.Pinch(200, 800, 60);
        ShowCameras("two-finger spread");
        Host.Pinch(800, 200, 40);
        ShowCameras("two-finger pinch");
        Tap();
        Host.Drag(1, -1, 600, 10);
        ShowCameras("drag in roam");
        Tap();
    }

    /// <summary>
    /// SendMessage calls OnClick on every script of RoamButton. Then 0.2 s (4 frames) pass before
    /// the status, the Roam and AddUI active flags and the Main Camera position are read.
    /// </summary>
    static void Tap()
    {
        StatusSwitch roamButton = GameObject.Find("RoamButton").GetComponent<StatusSwitch>();
        roamButton.gameObject.SendMessage("OnClick");
        Host.Run(0.2f);
        Console.WriteLine("tap on the roam button: status {0}, roam {1}, addUI {2}, Main Camera at {3}",
            GameObject.Find("ControlObject").GetComponent<StatusControl>().Status, roamButton.roam.activeSelf,
            roamButton.addUI.activeSelf, GameObject.Find("Main Camera").transform.position);
    }

    /// <summary>
    /// The last line counts the handlers on EasyJoystick's two static events, which shows whether
    /// scripts are attached to the joystick at this point.
    /// </summary>
    static void ShowCameras(string what)
    {
        FingerControl orbit = GameObject.Find("Orbit Camera").GetComponent<FingerControl>();
        FirstFingerControl firstOrbit = GameObject.Find("First Camera").GetComponent<FirstFingerControl>();
        Console.WriteLine("{0} (t = {1:F2} s):", what, Time.time);
        Console.WriteLine("  Orbit Camera   at {0} turned {1} distance {2:F2}", orbit.transform.position, orbit.transform.eulerAngles, orbit.distance);
        Console.WriteLine("  First Camera   at {0} turned {1} distance {2:F2}", firstOrbit.transform.position, firstOrbit.transform.eulerAngles, firstOrbit.distance);
        foreach (string name in new[] { "Inside Camera", "Main Camera" })
        {
            Transform camera = GameObject.Find(name).transform;
            Console.WriteLine("  {0,-14} at {1} turned {2}", name, camera.position, camera.eulerAngles);
        }
        Console.WriteLine("  FirstFingerControl enabled {0}, FirstCameraRotate enabled {1}, joystick handlers {2}/{3}",
            firstOrbit.enabled, firstOrbit.GetComponent<FirstCameraRotate>().enabled, EasyJoystick.MoveHandlers.Length, EasyJoystick.MoveEndHandlers.Length);
    }

    /// <summary>
    /// The maneuver's button method starts the load, and frames are stepped until "menu" is no
    /// longer active. The exam's title and rules are printed, the animation is followed to its end,
    /// then it is paused, scrubbed to 0.5 and resumed.
    /// </summary>
    static void ExamScene(int maneuver)
    {
        Scenes.Register();
        SceneManager.LoadScene("menu");
        Host.Run(Host.Frame);
        changeSence menu = GameObject.Find("Menu").GetComponent<changeSence>();
        Text progress = menu.progressText;
        Action[] buttons = { menu.sceneOne, menu.sceneTwo, menu.sceneThree, menu.sceneFour, menu.sceneFive };
        buttons[maneuver - 1]();
        // Progress is printed before each step, so the first line shows the values right after the
        // button call. The loop ends only when the load makes another scene active.
        while (SceneManager.activeScene == "menu")
        {
            Console.WriteLine("loading: {0} (slider {1:F3})", progress.text, menu.progressSlider.value);
            PlayerLoop.Step(Host.Frame);
        }
        Console.WriteLine("scene {0} is on", SceneManager.activeScene);
        Host.Run(Host.Frame);
        Console.WriteLine(Sence.msence.title.text);
        foreach (Text rule in Sence.msence.Rulestxt.Where(r => r.text != null))
        {
            Console.WriteLine("  " + rule.text);
        }
        testvoice voice = GameObject.Find("Voice").GetComponent<testvoice>();
        Animator animator = GameObject.Find("Tracy1").GetComponent<Animator>();
        string shown = null;
        // The Animator stub does not loop: time grows by deltaTime / state length each frame. A 90
        // s state therefore ends this loop after about 90 / 0.05 = 1800 frames. Only changes of
        // the narration text or of the visible set are printed.
        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
        {
            PlayerLoop.Step(Host.Frame);
            string now = voice.txt.text + " | " + Visible(voice);
            if (now != shown)
            {
                shown = now;
                Console.WriteLine("[{0:F4} {1}] {2}", animator.GetCurrentAnimatorStateInfo(0).normalizedTime, voice.audioTimeText.text, now);
            }
        }
        // animatorstop is called twice. The first call is reported as a pause and the second as a
        // resume, each after frames have let the scripts react.
        voice.animatorstop();
        voice.slider.value = 0.5f;
        Host.Run(0.2f);
        AudioSource music = voice.GetComponent<AudioSource>();
        Console.WriteLine("paused, slider at 0.5: animation at {0:F4}, narration at {1:F2} s, audio source on {2}, button {3}",
            animator.GetCurrentAnimatorStateInfo(0).normalizedTime, music.time, music.enabled, voice.StartandEnd.sprite.name);
        Console.WriteLine("  {0} {1}", voice.audioTimeText.text, voice.txt.text);
        voice.animatorstop();
        Host.Run(1);
        Console.WriteLine("resumed: animation at {0:F4}, slider {1:F4}, narration at {2:F2} s, audio source on {3}, button {4}",
            animator.GetCurrentAnimatorStateInfo(0).normalizedTime, voice.slider.value, music.time, music.enabled, voice.StartandEnd.sprite.name);
    }

    /// <summary>The cameras and hint markers on, by name.</summary>
    static string Visible(testvoice voice)
    {
        // Gathers every camera and marker that scripts switch on and off, from testvoice, Sence
        // and mTrigger's five marker arrays, into one array.
        GameObject[] all = voice.SelfCamera.Concat(Sence.msence.mCamera).Concat(Sence.msence.sign)
            .Concat(new[] { mTrigger.instance.D_sign, mTrigger.instance.C_sign, mTrigger.instance.X_sign, mTrigger.instance.Q_sign, mTrigger.instance.Z_sign }.SelectMany(s => s))
            .ToArray();
        string main = mTrigger.instance.Main[0].GetComponent<Camera>().enabled ? "Main0" : "";
        // Main0 leads when its Camera is enabled. Otherwise an empty string leads, and Trim drops
        // the space it leaves: with only sign3 active, " sign3" becomes "sign3".
        return string.Join(" ", all.Where(o => o.activeSelf).Select(o => o.name).Prepend(main)).Trim();
    }

    /// <summary>
    /// persistentDataPath is set before building, so ReadFile reads under dir. Null lists count as
    /// 0 and iterate as empty, so partial house data still prints.
    /// </summary>
    static void HouseScene(string dir)
    {
        Application.persistentDataPath = dir;
        Scenes.House();
        Host.Run(Host.Frame);
        KHouse house = GameObject.Find("ReadFile").GetComponent<ReadFile>().HouseData;
        if (house == null)
        {
            Console.WriteLine("no house data in {0}", Path.Combine(dir, "data.json"));
        }
        else
        {
            Console.WriteLine("house {0}: {1} rooms, {2} house walls", house.kHouseID, house.houseGrounds?.Count ?? 0, house.houseWalls?.Count ?? 0);
            foreach (KGround room in house.houseGrounds ?? new System.Collections.Generic.List<KGround>())
            {
                Console.WriteLine("  {0} ({1}): {2} m², {3} walls, {4} doors, {5} windows, {6} furniture, {7} beams, {8} pillars, {9} signs",
                    room.groundName, room.groundID, room.groundArea, room.groundWalls?.Count ?? 0,
                    room.groundWalls?.Sum(w => w.wallKDoors?.Count ?? 0) ?? 0, room.groundWalls?.Sum(w => w.wallKWindows?.Count ?? 0) ?? 0,
                    room.groundKFurnitureObjs?.Count ?? 0, room.groundKBeams?.Count ?? 0, room.groundKillars?.Count ?? 0, room.groundSigns?.Count ?? 0);
            }
        }
        GameObject.Find("ExportOBJ").GetComponent<ExportOBJ>().SaveObj();
        // Only the exported files that exist afterwards are counted; a missing one prints nothing.
        foreach (string file in new[] { "House.obj", "House.mtl" }.Select(f => Path.Combine(dir, f)).Where(File.Exists))
        {
            Console.WriteLine("{0}: {1} lines", file, File.ReadAllLines(file).Length);
        }
        DebugLog log = GameObject.Find("DebugLog").GetComponent<DebugLog>();
        log.Add("house loaded");
        log.Add("house exported");
        Host.Run(Host.Frame);
        foreach (var (rect, text) in GUI.labels)
        {
            Console.WriteLine("label at ({0}, {1}): {2}", rect.x, rect.y, text);
        }
    }

    /// <summary>
    /// Clicks at (100, 50) to start loading. It then watches LoadingText for 6 s of 50 ms frames,
    /// printing each new text with its time.
    /// </summary>
    static void BundlesScene(string apk)
    {
        Application.dataPath = Path.GetFullPath(apk);
        Scenes.Bundles();
        Host.Run(Host.Frame);
        Text txt = GameObject.Find("LoadingText").GetComponent<Text>();
        GUI.Click(new Vector2(100, 50));
        string shown = txt.text;
        for (int i = 0; i < 6 / Host.Frame; i++)
        {
            PlayerLoop.Step(Host.Frame);
            if (txt.text != shown)
            {
                shown = txt.text;
                Console.WriteLine("t = {0:F2} s: txt reads {1}", Time.time, shown);
            }
        }
        ShowClones("pro1.prefab", "pro2.prefab", "pro3.prefab");
    }

    static void BundleScene(string dir)
    {
        Application.dataPath = Path.GetFullPath(dir);
        Scenes.Bundle();
        Host.Run(0.2f);
        ShowClones("chuang1");
        foreach (var label in GUI.labels.Where(l => l.text != null))
        {
            Console.WriteLine("label: {0}", label.text);
        }
    }

    /// <summary>
    /// The stub's Instantiate names a copy "NAME(Clone)". The implicit bool of Object turns a
    /// missing copy into a "no …" line instead of a throw.
    /// </summary>
    static void ShowClones(params string[] assets)
    {
        foreach (string asset in assets)
        {
            GameObject clone = GameObject.Find(asset + "(Clone)");
            Console.WriteLine(clone ? clone.name + " at " + clone.transform.position : "no " + asset + "(Clone)");
        }
    }
}
