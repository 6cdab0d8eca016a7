// Replacement for NGUI (Unity UI plug-in): UILabel, a text widget that keeps its text and settings and sizes itself from them.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }
}

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    /// <summary>Asked for the atlas of the emoticons when the label prepares its text.</summary>
    public delegate void EmojDelegate(ref UIAtlas atlas);

    public EmojDelegate onAddEmoj;
    public Font trueTypeFont;
    public int fontSize = 16;
    public int spacingX;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public Effect effectStyle = Effect.None;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

    private string mText = string.Empty;
    private Overflow mOverflow = Overflow.ShrinkContent;
    private UIAtlas mEmojAtlas;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? string.Empty;
            ProcessText();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ProcessText();
        }
    }

    /// <summary>The font: a Font is kept as trueTypeFont.</summary>
    public UnityEngine.Object ambigiousFont
    {
        get { return trueTypeFont; }
        set { trueTypeFont = value as Font; }
    }

    public void UpdateNGUIText()
    {
        if (onAddEmoj != null)
        {
            onAddEmoj(ref mEmojAtlas);
        }
        ProcessText();
    }

    /// <summary>
    /// Resizes the label to its text when the overflow method says so: each character is taken
    /// as fontSize + spacingX wide and each line as fontSize high; colour codes take no room.
    /// </summary>
    public void ProcessText()
    {
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight)
        {
            return;
        }
        string plain = Regex.Replace(mText, @"\[[0-9a-fA-F]{6}\]|\[-\]", string.Empty);
        string[] lines = plain.Split('\n');
        int charWidth = Math.Max(1, fontSize + spacingX);
        if (mOverflow == Overflow.ResizeFreely)
        {
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Math.Max(longest, line.Length);
            }
            width = longest * charWidth;
            height = lines.Length * fontSize;
        }
        else
        {
            int perLine = Math.Max(1, width / charWidth);
            int count = 0;
            foreach (string line in lines)
            {
                count += Math.Max(1, (line.Length + perLine - 1) / perLine);
            }
            height = count * fontSize;
        }
    }
}
