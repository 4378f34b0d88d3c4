/*
 * XORs each string character with a key for same-assembly callers; other callers get null.
 */
using System.Linq;
using System.Text;

internal class Module1
{
	public static string SERT(string e, int n)
	{
		if (System.Reflection.Assembly.GetExecutingAssembly().FullName == System.Reflection.Assembly.GetCallingAssembly().FullName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (char c in e)
			{
				// Only the key's low 16 bits survive the char cast.
				stringBuilder.Append((char)(c ^ n));
			}
			return stringBuilder.ToString();
		}
		return null;
	}
}
