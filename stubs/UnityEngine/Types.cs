// Stand-in for the Unity engine's value types, rendering, WWW and Android bridge. The renderer is not
// rebuilt: Graphics.Blit draws nothing, but the destination keeps what it was given. WWW makes the
// real HTTP request with System.Net.Http. AndroidJavaClass reaches the C# class of the same full name
// (the Android side's stand-in in stubs/Android) and calls its members by name.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		Dictionary<string, object> values = new Dictionary<string, object> ();

		public void SetFloat (string name, float value)
		{
			values [name] = value;
		}

		public float GetFloat (string name)
		{
			return (float)values [name];
		}

		public void SetVector (string name, Vector2 value)
		{
			values [name] = value;
		}

		public Vector2 GetVector (string name)
		{
			return (Vector2)values [name];
		}
	}

	public class RenderTexture : Object
	{
		// 画到这里的来源和材质
		public RenderTexture source;
		public Material material;
	}

	public static class Graphics
	{
		public static void Blit (RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.source = source;
			dest.material = mat;
		}
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid (Vector2 sp, Camera eventCamera);
	}

	public class WWW
	{
		static HttpClient client = new HttpClient ();
		public string error;
		public string text = "";

		public WWW (string url) : this (url, null, null)
		{
		}

		public WWW (string url, byte[] postData, Dictionary<string, string> headers)
		{
			// The request is sent and answered inside the constructor, so the object is finished
			// when it is created, unlike Unity's WWW, which downloads in the background until
			// isDone.
			HttpRequestMessage request = new HttpRequestMessage (postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null) {
				request.Content = new ByteArrayContent (postData);
				foreach (KeyValuePair<string, string> h in headers) {
					request.Content.Headers.Remove (h.Key);
					request.Content.Headers.TryAddWithoutValidation (h.Key, h.Value);
				}
			}
			try {
				HttpResponseMessage response = client.Send (request);
				text = response.Content.ReadAsStringAsync ().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	public class AndroidJavaObject
	{
		protected Type type;
		object target;

		internal AndroidJavaObject (Type type, object target)
		{
			this.type = type;
			this.target = target;
		}

		public void Call (string methodName, params object[] args)
		{
			type.GetMethod (methodName).Invoke (target, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (Type.GetType (className, true), null)
		{
		}

		public T GetStatic<T> (string fieldName)
		{
			object value = type.GetField (fieldName).GetValue (null);
			return (T)(object)new AndroidJavaObject (value.GetType (), value);
		}
	}
}
