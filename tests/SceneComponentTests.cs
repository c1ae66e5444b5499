/*
 * These checks run the scene components on real GameObjects, step frames, and read back the
 * objects and materials they change. The camera sits at (0, 10, -10) looking at the origin and is
 * tagged MainCamera, because the billboards and CellProperty measure against it. VecEq compares
 * vectors within 0.01, so computed directions can be checked.
 */
using UnityEngine;
using Xunit;

public class SceneComponentTests
{
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    [Fact]
    public void SceneComponentsChangeTheirObjectsOnTheFrameLoop()
    {
        // Booting with an empty Lua chunk sets up the scene and its Main Camera.
        Boot.RunLua("", 1);
        Camera cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        cam.gameObject.tag = "MainCamera"; // the scene camera these components look at
        cam.transform.position = new Vector3(0, 10, -10);
        cam.transform.LookAt(Vector3.zero);

        // Shadow: Start hides the marks, an elite shows its ring, selecting shows the force colour.
        var shadowGo = new GameObject("shadow");
        Shadow shadow = shadowGo.AddComponent<Shadow>();
        // The mark objects are set before the first frame, so the component's Start hides all of
        // them except idle.
        shadow.idle = Child(shadowGo, "idle"); shadow.hong = Child(shadowGo, "hong"); shadow.lan = Child(shadowGo, "lan");
        shadow.jingying = Child(shadowGo, "jingying"); shadow.jiantou = Child(shadowGo, "jiantou");
        // Billboards face the camera; Blink flashes a rim; MeshVerticesInfo passes the mesh height.
        var board = new GameObject("board") { transform = { position = new Vector3(3, 0, 2) } }.AddComponent<BillBoard>();
        var board2d = new GameObject("board2d").AddComponent<BillBoard2D>();
        var blinkGo = new GameObject("blink");
        var rim = Child(blinkGo, "body").AddComponent<MeshRenderer>();
        rim.material = new Material(Shader.Find("CharacterUnlit"));
        Blink blink = blinkGo.AddComponent<Blink>();
        var meshGo = new GameObject("mesh") { transform = { position = new Vector3(0, 1, 0) } };
        var skin = meshGo.AddComponent<SkinnedMeshRenderer>();
        // The vertex heights run from -0.5 to 2.5, so the mesh height is 3. With the object at y =
        // 1, the lowest vertex (1, -0.5, 0) becomes _BeginVertex (1, 0.5, 0), and the highest (0,
        // 2.5, 0) becomes _EndVertex (0, 3.5, 0).
        skin.sharedMesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 2.5f, 0), new Vector3(1, -0.5f, 0) } };
        skin.material = new Material(Shader.Find("Standard"));
        meshGo.AddComponent<MeshVerticesInfo>();
        // FakeMotionBlur leaves short-lived copies of the skinned mesh.
        var blur = meshGo.AddComponent<FakeMotionBlur>();
        blur.renders = new[] { skin };
        blur.mat = new Material(Shader.Find("Transparent"));
        // CellProperty swaps the shader while something stands between the camera and the object.
        var cellGo = new GameObject("cell") { layer = 8 };
        Child(cellGo, "body").AddComponent<MeshRenderer>().material = new Material(Shader.Find("iPhone/Simple"));
        var cell = cellGo.AddComponent<CellProperty>();
        cell.mCamera = cam;
        var wall = GameObject.CreatePrimitive(PrimitiveType.Cube);
        wall.transform.position = new Vector3(0, 5, -5);
        EngineLoop.Run(2);

        Assert.False(shadow.hong.activeSelf || shadow.lan.activeSelf || shadow.jingying.activeSelf || shadow.jiantou.activeSelf);
        shadow.Init(Shadow.UnitType.Unit_Elite, Shadow.UnitForce.Unit_Red);
        Assert.True(shadow.jingying.activeSelf && shadow.idle.activeSelf);
        shadow.DoSelect();
        Assert.True(shadow.hong.activeSelf && !shadow.idle.activeSelf && !shadow.lan.activeSelf);
        shadow.DoIdle();
        Assert.True(shadow.idle.activeSelf && !shadow.hong.activeSelf);

        Assert.Equal((cam.transform.position - board.transform.position).normalized, board.transform.forward, new VecEq());
        Assert.Equal(-cam.transform.forward, board2d.transform.forward, new VecEq());

        Assert.False(blink.enabled);
        blink.BlinkNow();
        // Six frames give t = 0.2 of the blink. Once the blink ends, the rim strength settles at
        // 3, the colour is black, and the component disables itself.
        EngineLoop.Run(6); // t = 0.2
        Assert.Equal(2.25f, rim.material.GetFloat("_Rim_Strength"), 0.1f);
        EngineLoop.Run(10);
        Assert.Equal(3f, rim.material.GetFloat("_Rim_Strength"));
        Assert.Equal(new Color(0, 0, 0), rim.material.GetColor("_Rim_Color"));
        Assert.False(blink.enabled || blink.IsBlink);

        Assert.Equal(3f, skin.material.GetFloat("_MeshHeight"), 0.001f);
        Assert.Equal(new Vector4(1, 0.5f, 0, 0), skin.material.GetVector("_BeginVertex"));
        Assert.Equal(new Vector4(0, 3.5f, 0, 0), skin.material.GetVector("_EndVertex"));

        Assert.Equal("iPhone/Back", cellGo.GetComponentInChildren<MeshRenderer>().material.shader.name);
        Object.Destroy(wall);
        EngineLoop.Run(20); // looked at every half second
        Assert.Equal("iPhone/Simple", cellGo.GetComponentInChildren<MeshRenderer>().material.shader.name);

        // Only the blur's copies add MeshFilters here: the rim and cell bodies have MeshRenderers
        // alone, and the wall cube was destroyed before this point.
        int Copies() => Object.FindObjectsOfType<MeshFilter>().Length;
        blur.StartNow();
        EngineLoop.Run(4);
        Assert.InRange(Copies(), 1, 3);
        blur.StopNow();
        EngineLoop.Run(10);
        Assert.Equal(0, Copies());

        // DelayTimeBehaviour: a delayed unit destroy runs its callback after the delay.
        var unit = new RenderUnit("unit");
        GameObject gone = null;
        // The 0.5 delay hasn't passed after 10 frames but has after 18.
        unit.Destroy(0.5f, o => gone = o);
        EngineLoop.Run(10);
        Assert.Null(gone);
        EngineLoop.Run(8);
        Assert.Same(unit.RootObject, gone);
        // The reference is the same as before, yet it compares equal to null: Unity's overloaded
        // equality reports a destroyed object as null.
        Assert.True(gone == null);

        // CameraLookMono snaps to its target plus the offset, then glides after it.
        var look = new GameObject("look").AddComponent<CameraLookMono>();
        var hero = new GameObject("hero").transform;
        look.Init(hero, null);
        // With the target at the origin, Init places the camera straight at the offset.
        Assert.Equal(new Vector3(6.5f, 9.5f, -6.5f), look.transform.position);
        hero.position = new Vector3(10, 0, 0);
        look.UpdateCamera();
        // After one UpdateCamera, x has left its start but not yet reached 10 plus the offset, so
        // the camera moves part of the way.
        Assert.InRange(look.transform.position.x, 6.6f, 16.4f);
    }

    class VecEq : System.Collections.Generic.IEqualityComparer<Vector3>
    {
        public bool Equals(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.01f;
        /// <summary>
        /// A constant hash sends every comparison to Equals, which allows the 0.01 tolerance.
        /// </summary>
        public int GetHashCode(Vector3 v) => 0;
    }
}
