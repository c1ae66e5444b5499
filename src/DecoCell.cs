/*
 * Four static helpers work on every SkinnedMeshRenderer and MeshRenderer under a root, inactive
 * ones included, with skinned renderers always handled before plain ones. DecoCellProperty clears
 * CellSkinProperty from the renderers' objects and then adds one fresh copy. ChangMaterial and
 * RelpaceMaterial pick renderers by shader name and give each chosen one a new material that keeps
 * only the old main texture. EnableShadow sets casting and receiving together. No state is kept
 * between calls, so they can be called in any order.
 */
using UnityEngine;
using System;

public class DecoCell
{

    //获取CellSKinProperty，并且删除多余
    public static CellSkinProperty DecoCellProperty(GameObject root)
    {
        // Passing true includes inactive children, so hidden parts are cleaned and tagged as well.
        SkinnedMeshRenderer[] sks = root.GetComponentsInChildren<SkinnedMeshRenderer>(true);

        foreach (SkinnedMeshRenderer ski in sks)
        {
            CellSkinProperty csp = ski.gameObject.GetComponent<CellSkinProperty>();
            if (csp != null)
            {
                // DestroyImmediate removes the component at once, so the null checks in the loops
                // below already see it gone.
                GameObject.DestroyImmediate(csp);
            }
        }

        MeshRenderer[] meshs = root.GetComponentsInChildren<MeshRenderer>(true);

        foreach (MeshRenderer mesh in meshs)
        {
            CellSkinProperty csp = mesh.gameObject.GetComponent<CellSkinProperty>();
            if (csp != null)
            {
                GameObject.DestroyImmediate(csp);
            }
        }


        // Since every copy was just removed, the first skinned renderer's object always gets the
        // new component, e.g. two skinned renderers and one mesh gives exactly one component, on
        // the first skinned object.
        foreach (SkinnedMeshRenderer sk in sks)
        {
            if (sk.gameObject.GetComponent<CellSkinProperty>() == null)
            {
                return sk.gameObject.AddComponent<CellSkinProperty>();
            }
           
        }

        // Plain mesh renderers are used only when the root has no skinned renderer at all.
        foreach (MeshRenderer mesh in meshs)
        {
            if (mesh.gameObject.GetComponent<CellSkinProperty>() == null)
            {
                return mesh.gameObject.AddComponent<CellSkinProperty>();
            }
        }

        // Reached only when the root has no renderers of either kind.
        return null;
    }

    //修改材质
    public static void ChangMaterial(GameObject root, Shader shader)
    {
        if (root == null)
            return;

        Material mat = null;
        string shadername = null;
        SkinnedMeshRenderer[] sks = root.GetComponentsInChildren<SkinnedMeshRenderer>(true);

        foreach (SkinnedMeshRenderer ski in sks)
        {
            shadername = ski.material.shader.name;
            // The name tests are exact-case substring checks, so "Particles/Additive" is kept
            // while a shader named "Overlay" is replaced; renderers already on the target shader
            // are skipped.
            if (shadername != shader.name && !shadername.Contains("Additive") && !shadername.Contains("overlay") && !shadername.Contains("Transparent") && !shadername.Contains("Mult") && !shadername.Contains("Alpha"))
            {
                // A new Material is made for each renderer, so changed renderers never share the
                // result, and only the main texture carries over.
                mat = new Material(shader);
                mat.mainTexture = ski.material.mainTexture;
                ski.material = mat;
            }
        }


        MeshRenderer[] meshs = root.GetComponentsInChildren<MeshRenderer>(true);

        foreach (MeshRenderer mesh in meshs)
        {
            shadername = mesh.material.shader.name;
            if (shadername != shader.name && !shadername.Contains("Additive") && !shadername.Contains("overlay") && !shadername.Contains("Transparent") && !shadername.Contains("Mult") && !shadername.Contains("Alpha"))
            {
                mat = new Material(shader);
                mat.mainTexture = mesh.material.mainTexture;
                mesh.material = mat;
            }
        }

    }
    /// <summary>
    /// 替换shader
    /// </summary>
    /// <param name="root"></param>
    /// <param name="replaceshader"></param>
    /// <param name="oldshader"></param>
    public static void RelpaceMaterial(GameObject root, Shader replaceshader,string oldshader)
    {
        if (root == null)
            return;
        SkinnedMeshRenderer[] sks = root.GetComponentsInChildren<SkinnedMeshRenderer>(true);

        foreach (SkinnedMeshRenderer ski in sks)
        {
            Shader shader= ski.material.shader;
            // Only an exact, case-sensitive match on the full shader name is replaced.
            if (shader.name != oldshader)
                continue;
            Material mat = new Material(replaceshader);
            mat.mainTexture = ski.material.mainTexture;
            // The new material is assigned through sharedMaterial here, while ChangMaterial
            // assigns through material.
            ski.sharedMaterial = mat;
        }

        MeshRenderer[] meshs = root.GetComponentsInChildren<MeshRenderer>(true);

        foreach (MeshRenderer mesh in meshs)
        {
            Shader shader = mesh.material.shader;
            if (shader.name != oldshader)
                continue;
            Material mat = new Material(replaceshader);
            mat.mainTexture = mesh.material.mainTexture;
            mesh.sharedMaterial = mat;
        }
    }
    //启用阴影
    public static void EnableShadow(GameObject root, bool flag)
    {
        SkinnedMeshRenderer[] sks = root.GetComponentsInChildren<SkinnedMeshRenderer>(true);

        foreach (SkinnedMeshRenderer ski in sks)
        {
            // One flag drives both casting and receiving; they cannot be set apart here.
            ski.castShadows = flag;
            ski.receiveShadows = flag;
        }


        MeshRenderer[] meshs = root.GetComponentsInChildren<MeshRenderer>(true);

        foreach (MeshRenderer mesh in meshs)
        {
            mesh.castShadows = flag;
            mesh.receiveShadows = flag;
        }
    }

}
