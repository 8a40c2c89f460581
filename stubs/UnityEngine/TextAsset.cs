// Stand-in for UnityEngine.TextAsset (plain, working): the contents of a text file from Resources.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public byte[] bytes { get; }
		public string text => Encoding.UTF8.GetString (bytes).TrimStart ('\uFEFF');

		public TextAsset () : this (new byte[0]) { }
		internal TextAsset (byte[] bytes) { this.bytes = bytes; }
		public override string ToString () => text;
	}
}
