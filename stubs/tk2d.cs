// Stand-in for the 2D Toolkit UI plug-in: not the plug-in, only the members the game's scripts use.
// Nothing is drawn; the start prints each text and sprite name.
using UnityEngine;

public class tk2dTextMesh : Component {
	public string text = "";
}

// Keeps the sprite's name; placeholders stand for the art.
public class tk2dSprite : Component {
	public Color color = new Color(1, 1, 1, 1);
	public string spriteName;
	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dUIProgressBar : Component {
	public float Value;
}

// A button: while disabled it takes no click.
public class tk2dUIItem : Behaviour { }
