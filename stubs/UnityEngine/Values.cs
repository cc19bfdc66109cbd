// Stand-in for the Unity engine's value types, enums and assets, with only the members the scripts call. A Texture is
// a blank placeholder that has only its name.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public Vector2 normalized
		{
			get
			{
				float length = (float)Math.Sqrt(x * x + y * y);
				return length > 0 ? this * (1 / length) : this;
			}
		}

		public static Vector2 operator *(Vector2 v, float d)
		{
			return new Vector2(v.x * d, v.y * d);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Texture : Object
	{
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	/// <summary>
	/// Escape is 0 here; in Unity's KeyCode it is 27.
	/// </summary>
	public enum KeyCode
	{
		Escape
	}

	public enum SystemLanguage
	{
		English,
		Russian
	}
}
