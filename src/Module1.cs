using System.Linq;
using System.Text;

internal class Module1
{
	public static string SERT(string e, int n)
	{
		// Callers from another assembly get null.
		bool flag = System.Reflection.Assembly.GetExecutingAssembly().FullName == System.Reflection.Assembly.GetCallingAssembly().FullName;
		if (flag)
		{
			StringBuilder stringBuilder = new StringBuilder();
			string text = e;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				// The char cast keeps only the low 16 bits of the XOR.
				stringBuilder.Append((char)((int)c ^ n));
			}
			return stringBuilder.ToString();
		}
		string text2 = null;
		return text2;
	}
}
