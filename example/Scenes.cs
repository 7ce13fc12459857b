/*
 * Builds each scene from code. Register maps scene names to builder methods, and Engine.Load runs
 * the matching builder. Make, Add and Art are the shared helpers the world builder also uses. Text
 * and Picture place unparented screen objects at viewport-style x and y positions. Menu and Face
 * assemble the camera, the scripts and the pictures of the first two scenes.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds in code the objects the game's scenes hold, the way a loaded scene would hold them.
/// Missing art is a blank placeholder.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("menu", Menu);
		Engine.RegisterScene("face", Face);
		Engine.RegisterScene("TestMap_1", World);
		Engine.RegisterScene("tutoriel", Tutorial);
	}

	public static GameObject Make(string name, Transform parent, Vector3 localPosition)
	{
		GameObject g = new GameObject(name);
		// The parent is set before the local position, so localPosition is measured from the
		// parent.
		if (parent != null) g.transform.SetParentKeepLocal(parent);
		g.transform.localPosition = localPosition;
		return g;
	}

	public static T Add<T>(GameObject g, Action<T> init) where T : Component
	{
		T c = g.AddComponent<T>();
		// init runs after the component is attached, so it sets fields on the live component.
		if (init != null) init(c);
		return c;
	}

	/// <summary>
	/// An 8×8 texture that carries only the given name.
	/// </summary>
	public static Texture2D Art(string name) { return new Texture2D(8, 8) { name = name }; }

	static GUIText Text(string name, float x, float y)
	{
		return Add<GUIText>(Make(name, null, new Vector3(x, y, 0)), null);
	}

	static GUITexture Picture(string name, float x, float y, Rect inset)
	{
		return Add<GUITexture>(Make(name, null, new Vector3(x, y, 0)), t => { t.pixelInset = inset; t.texture = Art(name); });
	}

	static string FacePicture(string file) { return "file://" + Path.Combine(AppContext.BaseDirectory, "faces", file); }

	static void Menu()
	{
		GameObject cam = Make("Main Camera", null, new Vector3(0, 1, -10));
		cam.tag = "MainCamera";
		Add<Camera>(cam, null);
		Add<loginccam>(cam, l => l.version = "1.0");
		Add<NetworkView>(cam, null);
		Add<SP_MP_DescText>(Text("bot_desc", 0.5f, 0.05f).gameObject, null);
		Add<MeshRenderer>(Make("rond", null, new Vector3(0, 1, 0)), null);
	}

	static void Face()
	{
		GameObject cam = Make("Main Camera", null, new Vector3(0, 1, -10));
		cam.tag = "MainCamera";
		Add<Camera>(cam, null);
		Add<facechangemenu>(cam, null);
		Add<previ>(Picture("preview", 0.5f, 0.75f, new Rect(-50, -50, 100, 100)).gameObject, p => p.ori = Art("defaultface"));
		string[] faces = { "face1.png", "face2.png", "face3.png" };
		for (int i = 0; i < faces.Length; i++)
		{
			string url = FacePicture(faces[i]);
			// The three faces sit at x 0.3, 0.5 and 0.7 and are tinted grey.
			GUITexture t = Picture("face" + (i + 1), 0.3f + 0.2f * i, 0.1f, new Rect(-40, 0, 80, 80));
			t.color = Color.grey;
			Add<setface>(t.gameObject, s => s.urltogo = url);
		}
	}
}
