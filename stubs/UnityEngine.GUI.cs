// Stand-in for Unity's immediate-mode GUI and its GUIText / GUITexture elements: every control
// drawn is recorded for the start's `screen`, and a click, hover or typed text from the start
// reaches the control under the mouse on the next frame. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUISkin : Object
	{
	}

	public class Event
	{
		public Vector2 mousePosition;
		public static Event current = new Event();
	}

	/// <summary>One control drawn on a frame: its kind, rectangle, caption and owner.</summary>
	public class DrawnControl
	{
		public string kind, text;
		public Rect rect;
		public Color color;
		public MonoBehaviour owner;
		public override string ToString() { return kind + " \"" + text + "\""; }
	}

	public static class GUI
	{
		public static Color color = Color.white, contentColor = Color.white, backgroundColor = Color.white;
		public static GUISkin skin = new GUISkin();
		public static int depth;
		public static bool enabled = true;
		static List<DrawnControl> drawing = new List<DrawnControl>();
		static DrawnControl click;
		static int typeIndex, fieldCount;
		static string typed;
		internal static MonoBehaviour Owner;
		static GUIElement hovered;

		/// <summary>The controls drawn on the last frame, in order.</summary>
		public static List<DrawnControl> LastFrame { get; private set; }

		internal static void Reset() { LastFrame = new List<DrawnControl>(); drawing = new List<DrawnControl>(); click = null; typed = null; hovered = null; Event.current = new Event(); }
		internal static void BeginFrame() { drawing = new List<DrawnControl>(); fieldCount = 0; color = Color.white; contentColor = Color.white; depth = 0; }
		internal static void EndFrame() { LastFrame = drawing; click = null; typed = null; }

		static void MoveMouse(Vector2 p)
		{
			Event.current.mousePosition = p;
			Input.mousePosition = new Vector3(p.x, Screen.height - p.y, 0);
		}

		/// <summary>The control drawn last frame with that caption or texture name, the last one drawn,
		/// or the Nth of them (1 the first) for "TEXT #N".</summary>
		static DrawnControl Drawn(string text, Func<DrawnControl, bool> kind)
		{
			int n = 0, hash = text.LastIndexOf(" #");
			if (hash > 0 && int.TryParse(text.Substring(hash + 2), out n)) text = text.Substring(0, hash);
			List<DrawnControl> all = (LastFrame ?? new List<DrawnControl>()).Where(d => d.text == text).ToList();
			return n > 0 ? (n <= all.Count && kind(all[n - 1]) ? all[n - 1] : null) : all.LastOrDefault(kind);
		}

		/// <summary>Presses on the next frame the button or toggle drawn last frame with that caption
		/// or texture name ("TEXT #N" for the Nth), else sends OnMouseDown to the GUITexture object of
		/// that name.</summary>
		public static bool Click(string text)
		{
			DrawnControl c = Drawn(text, d => d.kind == "Button" || d.kind == "Toggle");
			if (c != null) { click = c; MoveMouse(c.rect.center); return true; }
			GUIElement e = Elements().FirstOrDefault(x => x.name == text);
			if (e == null) return false;
			MoveMouse(e.ScreenRect().center);
			Engine.Send(e.gameObject, "OnMouseDown", null);
			return true;
		}

		/// <summary>Moves the mouse over the control or GUI element of that caption or name.</summary>
		public static bool Hover(string text)
		{
			DrawnControl c = Drawn(text, d => true);
			if (c != null) { MoveMouse(c.rect.center); return true; }
			GUIElement e = Elements().FirstOrDefault(x => x.name == text);
			if (e == null) return false;
			MoveMouse(e.ScreenRect().center);
			return true;
		}

		/// <summary>The Nth text field (1 is the first) drawn on the next frame gets that text.</summary>
		public static void Type(int index, string text) { typeIndex = index; typed = text; }

		static IEnumerable<GUIElement> Elements()
		{
			return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<GUIElement>()).Where(e => e.enabled);
		}

		internal static void MouseMessages()
		{
			Vector2 m = Event.current.mousePosition;
			GUIElement over = Elements().LastOrDefault(e => e.ScreenRect().Contains(m));
			if (over == hovered) return;
			if (hovered != null) Engine.Send(hovered.gameObject, "OnMouseExit", null);
			hovered = over;
			if (over != null) Engine.Send(over.gameObject, "OnMouseEnter", null);
		}

		static DrawnControl Record(string kind, Rect r, string text)
		{
			DrawnControl d = new DrawnControl { kind = kind, rect = r, text = text ?? "", color = color, owner = Owner };
			drawing.Add(d);
			return d;
		}
		static bool Clicked(DrawnControl d)
		{
			if (click == null || click.text != d.text || click.kind != d.kind || !d.rect.Contains(click.rect.center)) return false;
			click = null;
			return true;
		}
		static string Name(Texture t) { return t == null ? "" : t.name; }

		public static void Box(Rect r, string text) { Record("Box", r, text); }
		public static void Box(Rect r, Texture t) { Record("Box", r, Name(t)); }
		public static void Label(Rect r, string text) { Record("Label", r, text); }
		public static void Label(Rect r, Texture t) { Record("Label", r, Name(t)); }
		public static bool Button(Rect r, string text) { return Clicked(Record("Button", r, text)); }
		public static bool Button(Rect r, Texture t) { return Clicked(Record("Button", r, Name(t))); }
		public static bool Toggle(Rect r, bool value, string text) { return Clicked(Record("Toggle", r, text)) ? !value : value; }
		public static string TextField(Rect r, string text) { return TextField(r, text, int.MaxValue); }
		public static string TextField(Rect r, string text, int maxLength)
		{
			fieldCount++;
			if (typed != null && fieldCount == typeIndex) { text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed; typed = null; }
			Record("TextField", r, text);
			return text;
		}
	}

	public class GUIElement : Behaviour
	{
		internal virtual Rect ScreenRect() { Vector3 p = transform.position; return new Rect(p.x * Screen.width, (1 - p.y) * Screen.height, 0, 0); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
		public Color color { get { return material.color; } set { material.color = value; } }
		public int fontSize;
		public Vector2 pixelOffset;
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelOffset.x, (1 - p.y) * Screen.height - pixelOffset.y, Math.Max(8, text.Length * 8), 16);
		}
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			base.CopyFrom(other, map);
			GUIText o = (GUIText)other; text = o.text; material = new Material(o.material); fontSize = o.fontSize; pixelOffset = o.pixelOffset;
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, (1 - p.y) * Screen.height - pixelInset.y - pixelInset.height, pixelInset.width, pixelInset.height);
		}
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			base.CopyFrom(other, map);
			GUITexture o = (GUITexture)other; texture = o.texture; color = o.color; pixelInset = o.pixelInset;
		}
	}
}
