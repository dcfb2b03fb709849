// Stand-in for the maker's crypt helper, which can't be had: Crypt gives a one-way SHA-256 digest
// of its input, in hex. It makes no key that anything accepts.
using System.Security.Cryptography;
using System.Text;

public class Crypting
{
    public string Crypt(string text)
    {
        using (SHA256 sha = SHA256.Create())
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text)))
                hex.Append(b.ToString("x2"));
            return hex.ToString();
        }
    }
}
