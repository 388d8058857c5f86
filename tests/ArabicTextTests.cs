/*
 * Checks that each Arabic fixer writes its processed text into the sibling text component only
 * once Start runs, and that each one honours its own flag.
 */
using UnityEngine;
using Xunit;

public class ArabicTextTests : GameTest
{
    [Fact]
    public void TextComponentsShowTheFixedTextFromStartWithTheirFlags()
    {
        const string text = "\u0643\u064E\u062A\u0628 42"; // a word with a fatha, then digits
        var mesh = new GameObject("Mesh").AddComponent<TextMesh>();
        var fix3d = mesh.gameObject.AddComponent<Fix3dTextCS>();
        (fix3d.text, fix3d.tashkeel) = (text, false);
        var gui = new GameObject("GUI").AddComponent<GUIText>();
        var fixGui = gui.gameObject.AddComponent<FixGUITextCS>();
        (fixGui.text, fixGui.hinduNumbers) = (text, false);
        Assert.Null(mesh.text);

        EngineLoop.Step();
        // With tashkeel off, the mesh text differs from the input. With hinduNumbers off, the GUI
        // text stays equal to the input.
        Assert.Equal("\u0643\u062A\u0628 \u0664\u0662", mesh.text);
        Assert.Equal(text, gui.text);
    }
}
