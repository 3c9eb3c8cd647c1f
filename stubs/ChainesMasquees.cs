// Stand-ins for the hidden-string helpers (NativeJitHook, x2e4SAFyXo7xT4t2H1, StringTable,
// ResourceLookup, LocalizedStrings, Base64Text, TextDecoder). The table they read is not in the
// repository, and they DECODE NOTHING: each returns a placeholder "[chaine masquee N]" that is
// not the real text, so the code around runs, but nothing built from these strings (file
// names, SQL, messages) is the real one.
namespace App.Resources
{
    public class NativeJitHook
    {
        public static string DecryptResourceString(int id) { return ChainesMasquees.Marque(id); }
    }
}

namespace StringResources
{
    public class NativeJitHook
    {
        public static string DecryptResourceString(int id) { return ChainesMasquees.Marque(id); }
    }

    public class StringTable
    {
        public static string ntX7tCa7A(int id) { return ChainesMasquees.Marque(id); }
    }

    public class ResourceLookup
    {
        public static string Fo7xnn0Rg(int id) { return ChainesMasquees.Marque(id); }
    }
}

namespace PRyNfW6mjuaTGj2S0j
{
    public class x2e4SAFyXo7xT4t2H1
    {
        public static string x18ZyIKtY(int id) { return ChainesMasquees.Marque(id); }
    }
}

namespace Localization
{
    public class LocalizedStrings
    {
        public static string GetString(int id) { return ChainesMasquees.Marque(id); }
    }
}

/// <summary>Encoded-text helpers: an empty text stays empty, any other gives the placeholder.</summary>
public class Base64Text
{
    public static string Decode(string texte) { return string.IsNullOrEmpty(texte) ? string.Empty : ChainesMasquees.Marque(-1); }
}

public class TextDecoder
{
    public static string y(string texte) { return string.IsNullOrEmpty(texte) ? string.Empty : ChainesMasquees.Marque(-1); }
}

internal static class ChainesMasquees
{
    internal static string Marque(int id)
    {
        return id < 0 ? "[chaine masquee]" : "[chaine masquee " + id + "]";
    }
}
