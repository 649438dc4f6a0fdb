/// <summary>
/// Short name for the game's text: the entry's text in the current language.
/// </summary>
public class _
{
    public static string T(TextDB.TextType type)
    {
        TextDB.TextEntry entry = TextDB.getText(type);
        if (entry == null)
            return string.Empty;
        switch (Global.getLanguage())
        {
            case "th": return entry.th;
            case "de": return entry.de;
            case "fr": return entry.fr;
            case "it": return entry.it;
            case "es": return entry.es;
            case "ru": return entry.ru;
            case "ja": return entry.ja;
            default: return entry.en;
        }
    }
}
