/*
 * Builds UI component trees from editor metadata by subclassing UIEditor. CreateComponent maps
 * each meta's editor class name to an HZ component type, and CreateFont answers every font request
 * with the one default font set through SetDefaultFont. The other methods add lookups over the
 * inherited meta map and image map: finding a meta's key, searching a meta tree by editor name,
 * and releasing textures by path. The constructor switches off bitmap text on the base class,
 * which changes that setting for all editors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CommonUI.Loader;
using CommonUI.Data;
using CommonUnity3D.UGUI;
using CommonUI_Unity3D.Impl;

using CommonUnity3D.UGUIEditor;

/// <summary>
/// UI编辑器类的实现，用于对游戏UI界面进行编辑处理
/// </summary>
public class HZUIEditor : UIEditor
{
    private static Dictionary<string, int> alc;

    public HZUIEditor(string root)
        : base(root)
    {
        // This is a static on UIEditor, so it applies to every editor instance, not only this one.
        UIEditor.GlobalUseBitmapText = false;
    }

    /// <summary>
    /// 设置默认字体
    /// </summary>
    public void SetDefaultFont(Font f)
    {
        this.DefaultFont = f;
    }

    /// <summary>
    /// 获取界面信息
    /// </summary>
    /// <param name="path">界面名字</param>
    /// <returns>界面Meta数据</returns>
    public UIComponentMeta GetMeta(string path)
    {
        // Hands back whatever the inherited AddMeta yields for the path, so callers get the meta
        // without calling AddMeta themselves.
        return this.AddMeta(path);
    }

    public string GetMetaKey(UIComponentMeta meta)
    {
        // Linear scan that compares by reference. The cost grows with the number of loaded metas,
        // and the result is null when the meta is not in the map.
        foreach (KeyValuePair<string, UIComponentMeta> pair in this.mMetaMap)
        {
            if (pair.Value == meta)
            {
                return pair.Key;
            }
        }
        return null;
    }

    public void ReleaseTextureExt(string imgName, string imgPath, string suffixName = ".png")
    {
        // Plain concatenation with no separator added, so imgPath needs its own trailing slash.
        // For example, imgName "icon" with imgPath "res/ui/" gives "res/ui/icon.png".
        string textureName = string.Format("{0}{1}{2}", imgPath, imgName, suffixName);
        ReleaseTexture(textureName);
    }

    public void ReleaseDynamicTexture()
    {
        foreach (KeyValuePair<string, AbstractLoader> pair in mImageMap)
        {
            // Substring match, so any key containing "res/dynamic" anywhere qualifies. The loaders
            // stay in the map; only their textures are released.
            if (pair.Key.Contains("res/dynamic"))
            {
                pair.Value.ReleaseTexture();
            }
        }
    }

    public UIComponentMeta FindChildMetaByEditName(UIComponentMeta meta, string edit_name)
    {
        // Direct children are checked before any deeper level, so a direct child beats a deeper
        // node with the same name. Below that, the search goes depth-first in child order and
        // returns the first match. The result is null when Childs is null or nothing matches.
        if (meta.Childs != null)
        {
            int count = meta.Childs.Count;
            for (int i = 0; i < count; i++)
            {
                CommonUI.Data.UIComponentMeta child = meta.Childs[i];
                if (child.EditorName == edit_name)
                {
                    return child;
                }
            }

            for (int i = 0; i < count; i++)
            {
                UIComponentMeta result = FindChildMetaByEditName(meta.Childs[i], edit_name);
                if (result != null)
                {
                    return result;
                }
            }
        }
        return null;
    }
    public override Font CreateFont(string fontName)
    {
        // The requested name is ignored; every component gets DefaultFont, which is null until
        // SetDefaultFont is called.
        return DefaultFont;
    }
    protected override UIComponent CreateComponent(CommonUI.Data.UIComponentMeta name)
    {
        switch (name.ClassName)
        {
            case "com.g2d.studio.ui.edit.gui.UERoot": return new CommonUnity3D.UGUIEditor.UI.HZRoot();
            case "com.g2d.studio.ui.edit.gui.UEButton": return new CommonUnity3D.UGUIEditor.UI.HZTextButton();
            case "com.g2d.studio.ui.edit.gui.UEToggleButton": return new CommonUnity3D.UGUIEditor.UI.HZToggleButton();
            case "com.g2d.studio.ui.edit.gui.UEImageBox": return new CommonUnity3D.UGUIEditor.UI.HZImageBox();
            case "com.g2d.studio.ui.edit.gui.UECheckBox": return new CommonUnity3D.UGUIEditor.UI.HZCheckBox();
            case "com.g2d.studio.ui.edit.gui.UELabel": return new CommonUnity3D.UGUIEditor.UI.HZLabel();
            case "com.g2d.studio.ui.edit.gui.UECanvas": return new CommonUnity3D.UGUIEditor.UI.HZCanvas();
            case "com.g2d.studio.ui.edit.gui.UEGauge": return new CommonUnity3D.UGUIEditor.UI.HZGauge();
            case "com.g2d.studio.ui.edit.gui.UEFileNode": return new CommonUnity3D.UGUIEditor.UI.HZFileNode();
            case "com.g2d.studio.ui.edit.gui.UEScrollPan": return new CommonUnity3D.UGUIEditor.UI.HZScrollPan();
            case "com.g2d.studio.ui.edit.gui.UETextBox": return new CommonUnity3D.UGUIEditor.UI.HZTextBox();
            case "com.g2d.studio.ui.edit.gui.UETextInput": return new CommonUnity3D.UGUIEditor.UI.HZTextInput();
            case "com.g2d.studio.ui.edit.gui.UETextBoxHtml": return new CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml();
            // Unknown class names fall back to a canvas, so an unrecognised element still yields a
            // container and does not fail the build.
            default: return new CommonUnity3D.UGUIEditor.UI.HZCanvas();
        }
    }
}
