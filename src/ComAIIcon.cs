/*
 * Sets up a display model and poses it once it has loaded. After loading, it resets the mount,
 * scale and animations, keeps the first light-flow mask found on any AnimationAction, starts an
 * idle or riding loop, and then runs the OnLoaded callback given to the constructor. ChangeShader
 * must run after loading because it works on the vehicle's root object. It visits skinned, mesh
 * and particle renderers there, swaps several additive-style shaders for one replacement, and adds
 * a cloned light-flow material and a LightFlow component where a "CharacterUnlit" material appears
 * and a mask was kept. The ChangeAvatar overloads reload the unit from an avatar list or from a
 * single file, and two helpers rebuild textures pixel by pixel.
 */
using UnityEngine;
using System.Collections.Generic;
using XmdsCommon.Plugin;
using XmdsCommon;

public class ComAIIcon : AssetCellUnit
{
    /// <summary>
    /// Invoked only at the end of OnLoadOK, after the animation loops have started, so a subscriber
    /// sees a posed model; a null value means nobody is told.
    /// </summary>
    public System.Action OnLoaded;

    ///光流贴图
    private Texture lightFlowMask = null;
    /// <summary>
    /// Set together with lightFlowMask from the same AnimationAction; while no part of the model
    /// carries a mask, the mask stays null and this stays white.
    /// </summary>
    private Color lightFlowColor = Color.white;

    /// <summary>
    /// The name goes to the base asset cell, and action is stored unchanged as OnLoaded.
    /// </summary>
    public ComAIIcon(string name, System.Action action)
        : base(name)
    {
        OnLoaded = action;
    }

    protected override void OnVehicleLoadOK(GameObject o, bool only_load_vehicle)
    {
        base.OnVehicleLoadOK(o, only_load_vehicle);
    }

    /// <summary>
    /// After the base handling, it clears any mount, forces a scale of 1 and resets the vehicle's
    /// animation actions before a new loop is chosen, so earlier actions do not carry over into the
    /// new pose.
    /// </summary>
    protected override void OnLoadOK(GameObject o)
    {
        base.OnLoadOK(o);

        Vehicle.Remount(null);
        RUnit.RootObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        Vehicle.AnimationAction.ResetAnimationActions();

        // Inactive children are searched too; because of the break, only the first AnimationAction
        // with a non-null mask counts and any later ones are ignored.
        AnimationAction[] aas = (AnimationAction[])RUnit.RootObject.GetComponentsInChildren<AnimationAction>(true);
        foreach (AnimationAction aaa in aas)
        {
            if (aaa.LightFlowMask != null)
            {
                lightFlowMask = aaa.LightFlowMask;
                lightFlowColor = aaa.LightFlowColor;
                break;
            }
        }

        // A riding unit needs two loops, with the mount on NIDLE and the rider on RIDE1; otherwise
        // only the rider plays NIDLE.
        if (Vehicle.IsRiding)
        {
            Vehicle.AnimationAction.PlayAnimationActionNow(AnimationAction.Action.NIDLE, WrapMode.Loop, -1f, 1.0f, 0.0f, null, 0.0f);
            RUnit.AnimationAction.PlayAnimationActionNow(AnimationAction.Action.RIDE1, WrapMode.Loop, -1f, 1.0f, 0.0f, null, 0.0f);
        }
        else
        {
            RUnit.AnimationAction.PlayAnimationActionNow(AnimationAction.Action.NIDLE, WrapMode.Loop, -1f, 1.0f, 0.0f, null, 0.0f);
        }

        if (OnLoaded != null)
        {
            OnLoaded();
        }
    }

    /// <summary>
    /// Returns a new mipmapped ARGB32 texture of the same size, writing each pixel's green into r,
    /// g and b and its red into alpha. For example, a source pixel with r 0.2 and g 0.6 becomes
    /// (0.6, 0.6, 0.6, 0.2). GetPixel requires t to be readable.
    /// </summary>
    public static Texture2D toNormalMap(Texture2D t)
    {
        Texture2D texture = new Texture2D(t.width, t.height, TextureFormat.ARGB32, true);
        Color orignalColor = new Color();
        Color NormalMapColor = new Color();
        for (int x = 0; x < t.width; x++)
            for (int y = 0; y < t.height; y++)
            {
                orignalColor = t.GetPixel(x, y);

                NormalMapColor.r = orignalColor.g;
                NormalMapColor.b = orignalColor.g;
                NormalMapColor.g = orignalColor.g;

                NormalMapColor.a= orignalColor.r * 1.0f;
                texture.SetPixel(x, y, NormalMapColor);
            }
        // Apply uploads the SetPixel writes to the texture; until then, rendering would not show
        // them.
        texture.Apply();
        return texture;
    }

    /// <summary>
    /// 给材质添加Bump属性
    /// </summary>
    /// <param name="m"></param>
    private void AddBump(Material m)
    {//"_BumpMap" 
        // The material must hold a Texture2D under "_BumpMap". The new texture has the same size,
        // stores neighbour grayscale differences in red and green, and fixes blue and alpha at 1,
        // then replaces the original in that slot.
        Texture2D normalMap = m.GetTexture("_BumpMap") as Texture2D;
        Texture2D bumpMap = new Texture2D(normalMap.width, normalMap.height, TextureFormat.ARGB32, false);

        float h1 = 0, h2 = 0, v1 = 0, v2 = 0, horizonal = 0, vertical = 0;

        for (int j = 0; j < bumpMap.height; j++)
        {
            for (int i = 0; i < bumpMap.width; i++)
            {
                //取灰度值
                h1 = normalMap.GetPixel(i - 1, j).grayscale;
                h2 = normalMap.GetPixel(i + 1, j).grayscale;
                v1 = normalMap.GetPixel(i, j - 1).grayscale;
                v2 = normalMap.GetPixel(i, j + 1).grayscale;

                //灰度值分量 (-1, 1)
                horizonal = (h1 - h2 + 1) * 0.5f;
                vertical = (v1 - v2 + 1) * 0.5f;

                bumpMap.SetPixel(i, j, new Color(horizonal, vertical, 1, 1));
            }
        }
        bumpMap.Apply();

        m.SetTexture("_BumpMap", bumpMap);
    }

    public void ChangeShader()
    {
        // Only Vehicle.RootObject and its children are touched, and the method returns before any
        // change if that root does not exist yet.
        GameObject rootObject = Vehicle.RootObject;
        ///自定义的光流shader
        Shader lightFlowShader = Shader.Find("Custom Toon");
        ///加法shader
        Shader additiveShader = Shader.Find("Icongenerator/Additive");

        ///漫反射光流shader,透贴+光贴
        Material flowMat = Resources.Load("lightflow") as Material; ;
        Material additiveLightFlowMaterial = null;
        if (rootObject == null)
        {
            return;
        }

        // One clone is shared by every renderer that gets the extra pass, carrying the kept mask
        // as "_Cutout" and its color as "_Color".
        if (lightFlowMask != null)///如果有光流贴图就克隆复制一个新材质赋给光流特效
        {
            additiveLightFlowMaterial = new Material(flowMat);
            additiveLightFlowMaterial.SetTexture("_Cutout", lightFlowMask);
            additiveLightFlowMaterial.SetColor("_Color", lightFlowColor);
        }
        ///lambad花式替换原shader
        System.Predicate<Material> cs=new System.Predicate<Material>((Material m) => {
            bool isHasFlow = false;
            if (m.shader.name == "iPhone/Additive")
            {
                m.shader = additiveShader;
            }
            if (m.shader.name == "Particles/Additive")
            {
                m.shader = additiveShader;
            }
            else if (m.shader.name == "CharacterUnlit")
            {
                isHasFlow = true;
            }
            else if (m.shader.name == "iPhone/overlayer")
            {
                m.shader = additiveShader;
            }
            return isHasFlow;
        } );
        SkinnedMeshRenderer[] sks = rootObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer sk in sks)
        {
            if (sk.materials != null && sk.materials.Length > 0)
            {
                bool hasFlow = false;
                // Every material goes through cs even after a match, so all listed shaders on the
                // renderer are replaced; hasFlow is true if any one material uses CharacterUnlit.
                for (int index = sk.materials.Length - 1; index >= 0; --index)
                {
                    if(cs(sk.materials[index]))
                    {
                        hasFlow = true;
                    }
                }
                if (hasFlow && lightFlowMask != null)
                {
                    // The flow material is appended after the existing ones, so the renderer draws
                    // one more material over the same mesh, and a LightFlow component is added to
                    // that object.
                    Material[] add = new Material[sk.materials.Length + 1];
                    sk.materials.CopyTo(add, 0);
                    add[add.Length - 1] = additiveLightFlowMaterial;
                    sk.materials = add;
                    sk.gameObject.AddComponent<LightFlow>();
                }
            }
        }
        // Same replacement and extra pass for plain mesh renderers.
        MeshRenderer[] mks = rootObject.GetComponentsInChildren<MeshRenderer>(true);
        foreach (MeshRenderer mk in mks)
        {
            if (mk.materials != null && mk.materials.Length > 0)
            {
                bool hasFlow = false;
                for (int index = mk.materials.Length - 1; index >= 0; --index)
                {
                    if (cs(mk.materials[index]))
                    {
                        hasFlow = true;
                    }
                }

                if (hasFlow && lightFlowMask != null)
                {
                    Material[] add = new Material[mk.materials.Length + 1];
                    mk.materials.CopyTo(add, 0);
                    add[add.Length - 1] = additiveLightFlowMaterial;
                    mk.materials = add;
                    mk.gameObject.AddComponent<LightFlow>();
                }
            }
        }
        // Same again for particle renderers.
        ParticleSystemRenderer[] pKs = rootObject.GetComponentsInChildren<ParticleSystemRenderer>(true);
        foreach (ParticleSystemRenderer pk in pKs)
        {
            if (pk.materials != null && pk.materials.Length > 0)
            {
                bool hasFlow = false;
                for (int index = pk.materials.Length - 1; index >= 0; --index)
                {
                    if (cs(pk.materials[index]))
                    {
                        hasFlow = true;
                    }
                }

                if (hasFlow && lightFlowMask != null)
                {
                    Material[] add = new Material[pk.materials.Length + 1];
                    pk.materials.CopyTo(add, 0);
                    add[add.Length - 1] = additiveLightFlowMaterial;
                    pk.materials = add;
                    pk.gameObject.AddComponent<LightFlow>();
                }
            }
        }
    }
    /// <summary>
    /// 修改少女推图朝向
    /// </summary>
    /// <param name="avs"></param>
    public void ChangeAvatar(List<XmdsCommon.Plugin.XmdsAvatarInfo> avs)
    {
        // Reloads from an avatar list, reporting back through VehicleLoadBack and
        // CharactorLoadBack.
        RUnit.LoadUnit(avs, VehicleLoadBack, CharactorLoadBack, true, true, true);
    }

    /// <summary>
    /// 少女推图修改
    /// </summary>
    /// <param name="filename"></param>
    public void ChangeAvatar(string  filename)
    {
        // Loads one file whose asset name comes from GameUtil.ConvertAssetName; only
        // CharactorLoadBack is passed as a callback here.
        RUnit.LoadUnit(filename,  GameUtil.ConvertAssetName(filename, true), CharactorLoadBack, null, true, true, true);
    }
}
