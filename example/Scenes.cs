/*
 * Builds the objects that the scripts and Program look up by name, and fills the fields the
 * scripts read. Menu and Exam are built through SceneManager once Register has named them; Program
 * calls Camera, House, Bundles and Bundle directly. Every object joins the scene as it is
 * constructed. The names and initial active states set here decide what GameObject.Find can reach.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the editor would lay them out: the objects the scripts look up and the
/// inspector fields they read. This is the one place that lays scenes out.
/// </summary>
public static class Scenes
{
    /// <summary>The exam animation states, with the length in seconds of each.</summary>
    public static readonly string[] States = { "carback", "carback2", "carforward", "Curve", "straight" };
    /// <summary>
    /// StateLengths[i] is the length of States[i]; "Curve", for example, lasts 60 s. Exam indexes
    /// it by States.Length, so both arrays must keep the same length.
    /// </summary>
    public static readonly float[] StateLengths = { 90, 75, 70, 60, 50 };
    /// <summary>The narration clips in inspector order: maneuver 3 plays the fourth, maneuver 4 the third.</summary>
    public static readonly float[] ClipLengths = { 90, 75, 60, 70, 50 };

    /// <summary>The build settings: the menu, the exam scene, and the scene "001" that Sence jumps to.</summary>
    public static void Register()
    {
        // The number is the build index. "001" builds only an empty object of that name.
        SceneManager.Register("menu", 0, Menu);
        SceneManager.Register("exam", 1, Exam);
        SceneManager.Register("001", 2, () => new GameObject("001"));
    }

    public static void Menu()
    {
        // The four fields of changeSence are filled here; ExamScene prints the slider and text
        // while the load runs.
        changeSence menu = Add<changeSence>("Menu");
        menu.ProgressPanel = new GameObject("ProgressPanel");
        menu.progressSlider = Add<Slider>("ProgressSlider");
        menu.progressText = Add<Text>("ProgressText");
    }

    public static void Exam()
    {
        // The Animator stub advances a state by deltaTime / length per frame, so each state
        // reaches normalized time 1 after its length in seconds. A state with no length set counts
        // as 1 s.
        Animator animator = Add<Animator>("Tracy1");
        for (int i = 0; i < States.Length; i++)
        {
            animator.SetStateLength(States[i], StateLengths[i]);
        }
        new GameObject("Pos");
        Sence sence = Add<Sence>("Sence");
        sence.ic = new GameObject("ic");
        sence.ic.transform.position = new Vector3(-12, 1.2f, 30);
        sence.title = Add<Text>("Title");
        sence.Rulestxt = Enumerable.Range(0, 3).Select(i => Add<Text>("Rule" + i)).ToArray();
        // These start inactive under numbered names, sign0 to sign11 for instance. Only
        // ChangeWinColor0 and ChangeWinColor1 start active.
        sence.mCamera = Objects("mCamera", 3, false);
        sence.sign = Objects("sign", 12, false);
        sence.ChangeWinColor = Objects("ChangeWinColor", 2, true);
        mTrigger trigger = Add<mTrigger>("mTrigger");
        // Main0 carries the Camera whose enabled flag Visible reads.
        trigger.Main = new[] { Add<Camera>("Main0").gameObject };
        trigger.D_sign = Objects("D_sign", 4, false);
        trigger.C_sign = Objects("C_sign", 5, false);
        trigger.X_sign = Objects("X_sign", 4, false);
        trigger.Q_sign = Objects("Q_sign", 2, false);
        trigger.Z_sign = Objects("Z_sign", 2, false);
        testvoice voice = Add<testvoice>("Voice");
        // The AudioSource sits on Voice itself, where ExamScene reads its time and enabled state.
        voice.gameObject.AddComponent<AudioSource>();
        voice.SelfCamera = Objects("SelfCamera", 2, false);
        voice.txt = Add<Text>("StepText");
        voice.txt2 = Add<Text>("StepText2");
        voice.slider = Add<Slider>("Slider");
        voice.audioTimeText = Add<Text>("AudioTime");
        voice.StartandEnd = Add<Image>("PlayButton");
        voice.start_end = new[] { new Sprite { name = "paused" }, new Sprite { name = "playing" } };
        // seconds × 44100 samples at 44100 Hz gives the clip back its length: 90 → 3,969,000
        // samples → 90 s.
        voice.mclip = ClipLengths.Select((seconds, i) => AudioClip.Create("narration" + i, (int)(seconds * 44100), 1, 44100, false)).ToArray();
    }

    /// <summary>
    /// One RoamStart is the reference for both roam scripts. The First Camera's two scripts start
    /// disabled. Inside Camera is a child of the car at a local offset, limited to −60..60 and
    /// −20..30.
    /// </summary>
    public static void Camera()
    {
        Add<StatusControl>("ControlObject");
        GameObject roamStart = new GameObject("RoamStart");
        roamStart.transform.position = new Vector3(4, 0, -6);
        CameraRotate roamCamera = Add<CameraRotate>("Main Camera");
        roamCamera._referenceObj = roamStart;
        roamCamera._rigibody = roamCamera.gameObject.AddComponent<Rigidbody>();
        StatusSwitch roamButton = Add<StatusSwitch>("RoamButton");
        roamButton.roam = new GameObject("Roam");
        roamButton.roam.SetActive(false);
        roamButton.addUI = new GameObject("AddUI");

        GameObject car = new GameObject("Car");
        car.transform.position = new Vector3(0, 0.5f, 0);
        FingerControl orbit = Add<FingerControl>("Orbit Camera");
        orbit.target = car.transform;
        orbit.gameObject.AddComponent<Camera>();
        GameObject first = new GameObject("First Camera");
        FirstFingerControl firstOrbit = first.AddComponent<FirstFingerControl>();
        firstOrbit.target = car.transform;
        firstOrbit.enabled = false;
        FirstCameraRotate firstRoam = first.AddComponent<FirstCameraRotate>();
        firstRoam._referenceObj = roamStart;
        firstRoam._rigibody = first.AddComponent<Rigidbody>();
        firstRoam.enabled = false;
        GameObject end = new GameObject("EndPosition");
        end.transform.position = new Vector3(0, 3, -10);
        // EndPosition at (0, 3, −10), turned (15, 30, 0), is the pose TransformChange is given.
        end.transform.rotation = Quaternion.Euler(15, 30, 0);
        first.AddComponent<TransformChange>().EndPosition = end.transform;
        InsideCar inside = Add<InsideCar>("Inside Camera");
        inside.transform.SetParent(car.transform);
        inside.transform.localPosition = new Vector3(-0.4f, 0.7f, 0.1f);
        inside.target = car.transform;
        inside.xMinLimit = -60;
        inside.xMaxLimit = 60;
        inside.yMinLimit = -20;
        inside.yMaxLimit = 30;
        Add<MoveController>("Joystick");
    }

    /// <summary>Two rooms' worth of meshes under "Scene", one on layer 15 and one not rendered.</summary>
    public static void House()
    {
        GameObject scene = new GameObject("Scene");
        Material wall = new Material { name = "wall", mainTexture = new Texture { name = Path.Combine(AppContext.BaseDirectory, "wall.png") } };
        Material floor = new Material { name = "floor" };
        // With two materials, Box puts faces 0–2 on wall and faces 3–5 on floor. The wall
        // texture's name is the path of wall.png in the program's base folder.
        Box("Room", scene, new Vector3(0, 1.5f, 0), wall, floor);
        Box("Table", scene, new Vector3(2, 0.4f, 1), floor);
        Box("Marker", scene, Vector3.zero, floor).gameObject.layer = 15;
        Box("Hidden", scene, Vector3.zero, floor).enabled = false;
        Add<ReadFile>("ReadFile");
        Add<ExportOBJ>("ExportOBJ");
        Add<DebugLog>("DebugLog");
    }

    public static void Bundles() => Add<Loading>("Loading").txt = Add<Text>("LoadingText");

    public static void Bundle() => Add<NonCacheBundle>("NonCacheBundle");

    /// <summary>
    /// Each row is a face normal n followed by two axes u and v in its plane, with u × v = −n in
    /// every row. Keep that in a new row so all faces wind the same way.
    /// </summary>
    static readonly Vector3[][] Faces =
    {
        new[] { new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(0, 1, 0) },
        new[] { new Vector3(-1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1) },
        new[] { new Vector3(0, 1, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1) },
        new[] { new Vector3(0, -1, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 0) },
        new[] { new Vector3(0, 0, 1), new Vector3(0, 1, 0), new Vector3(1, 0, 0) },
        new[] { new Vector3(0, 0, -1), new Vector3(1, 0, 0), new Vector3(0, 1, 0) },
    };

    /// <summary>A unit box of 24 vertices, its six faces shared out over one submesh a material.</summary>
    static MeshRenderer Box(string name, GameObject parent, Vector3 position, params Material[] materials)
    {
        List<Vector3> vertices = new List<Vector3>(), normals = new List<Vector3>();
        List<Vector2> uv = new List<Vector2>();
        List<int>[] triangles = materials.Select(m => new List<int>()).ToArray();
        for (int f = 0; f < Faces.Length; f++)
        {
            int first = vertices.Count;
            foreach ((int a, int b) in new[] { (-1, -1), (1, -1), (1, 1), (-1, 1) })
            {
                // Corners are (n + u·a + v·b) / 2 for a, b = ±1, so the box spans −0.5..0.5 around
                // its position. (a + 1) / 2 maps ±1 to uv values 0 and 1.
                vertices.Add((Faces[f][0] + Faces[f][1] * a + Faces[f][2] * b) * 0.5f);
                normals.Add(Faces[f][0]);
                uv.Add(new Vector2((a + 1) / 2, (b + 1) / 2));
            }
            // Each face gets two triangles, (0,1,2) and (0,2,3) of its corners. f × count / 6
            // shares faces out in order: one material takes all six, two take three each, four
            // give 0,0,1,2,2,3. With no materials there is no list to index and this throws.
            triangles[f * materials.Length / Faces.Length].AddRange(new[] { first, first + 1, first + 2, first, first + 2, first + 3 });
        }
        Mesh mesh = new Mesh { name = name, vertices = vertices.ToArray(), normals = normals.ToArray(), uv = uv.ToArray() };
        // The submesh count is set first because SetTriangles needs the submesh index to exist.
        mesh.subMeshCount = materials.Length;
        for (int i = 0; i < materials.Length; i++)
        {
            mesh.SetTriangles(triangles[i].ToArray(), i);
        }
        GameObject box = new GameObject(name);
        box.transform.SetParent(parent.transform);
        box.transform.localPosition = position;
        box.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer renderer = box.AddComponent<MeshRenderer>();
        renderer.sharedMaterials = materials;
        return renderer;
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>Cameras and hint markers, numbered; the hidden ones wait for the scripts to show them.</summary>
    static GameObject[] Objects(string name, int count, bool active) => Enumerable.Range(0, count).Select(i =>
    {
        // Names run from name0 to name(count−1).
        GameObject o = new GameObject(name + i);
        o.SetActive(active);
        return o;
    }).ToArray();
}
