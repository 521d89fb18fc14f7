internal partial class Module1
{
    // Settings files hold one root element and then one element per setting, named like the
    // public field, with its value as text: <Settings><MinLength>4</MinLength>...</Settings>.
    // A string value may stand in double quotes.

    private static unsafe int _st_xml_str_get(XMLSTR* str)
    {
        if (str->num >= str->length)
            return -1;
        int c = (byte)str->text[str->num];
        str->num += 1;
        return c;
    }

    // Reads up to the next '<' (not kept) into buf; returns the character that ended it.
    private static unsafe int _st_xml_read_until(XMLSTR* str, sbyte* buf, int len, int stop)
    {
        int n = 0;
        int c;
        while ((c = _st_xml_str_get(str)) >= 0 && c != stop)
        {
            if (n < len - 1)
                buf[n++] = (sbyte)c;
        }
        buf[n] = 0;
        return c;
    }

    // Turns the entities &amp; &lt; &gt; &quot; &apos; in val back into their characters.
    private static unsafe void _st_xml_unescape(sbyte* val)
    {
        string[] entities = { "&amp;", "&lt;", "&gt;", "&quot;", "&apos;" };
        int j = 0;
        for (int i = 0; val[i] != 0; j++)
        {
            int e, k = 0;
            for (e = 0; e < entities.Length; e++)
            {
                for (k = 0; k < entities[e].Length && val[i + k] == entities[e][k]; k++) ;
                if (k == entities[e].Length)
                    break;
            }
            val[j] = e < entities.Length ? (sbyte)"&<>\"'"[e] : val[i];
            i += e < entities.Length ? k : 1;
        }
        val[j] = 0;
    }

    /// <summary>
    /// Loads the settings of an XML file. bCurrent 1 loads them into the current property set;
    /// 0 first pushes a copy of it (_st_push_properties), so that the loaded values stand above
    /// the earlier ones. Returns 0; -1 when the file cannot be opened or read (nothing changes);
    /// -2 when a tag is unknown or a value does not parse (the other settings are still loaded).
    /// With inputFiles, the values of InputFile elements go there (an XML job's image files).
    /// </summary>
    internal static unsafe int STLoadXMLSettings(void* hBarcode, sbyte* path, int bCurrent, System.Collections.Generic.List<string> inputFiles = null)
    {
        sbyte* mode = stackalloc sbyte[3];
        mode[0] = (sbyte)'r';
        mode[1] = (sbyte)'b';
        mode[2] = 0;
        _iobuf* fp = _st_fopen(hBarcode, path, mode);
        if (fp == null)
            return -1;

        XMLSTR str = new XMLSTR();
        int size = 4096;
        str.text = (sbyte*)malloc((ulong)size);
        int c;
        while (str.text != null && (c = fgetc(fp)) >= 0)
        {
            if (str.length == size)
            {
                size *= 2;
                str.text = (sbyte*)realloc(str.text, (ulong)size);
                if (str.text == null)
                    break;
            }
            str.text[str.length++] = (sbyte)c;
        }
        fclose(fp);
        if (str.text == null || (bCurrent == 0 && _st_push_properties(hBarcode) != 0))
        {
            free(str.text);
            return -1;
        }

        int ret = 0;
        sbyte* tag = stackalloc sbyte[64];
        sbyte* val = stackalloc sbyte[512];
        while (_st_xml_read_until(&str, val, 512, '<') == '<')
        {
            if (_st_xml_read_until(&str, tag, 64, '>') != '>')
                break;
            // Declarations, comments and closing tags carry no setting.
            if (tag[0] == '?' || tag[0] == '!' || tag[0] == '/')
                continue;
            int end = _st_xml_read_until(&str, val, 512, '<');
            c = _st_xml_str_get(&str);
            _st_xml_str_unget(&str);
            if (end != '<' || c != '/')
            {
                // An element that holds elements: the root.
                if (end == '<')
                    _st_xml_str_unget(&str);
                continue;
            }
            _st_xml_unescape(val);
            _st_trim(val);
            _st_strip_quotes(val);
            if (inputFiles != null && new string(tag) == "InputFile")
                inputFiles.Add(new string(val));
            else if (_st_set_property(hBarcode, tag, val) != 0)
                ret = -2;
        }
        free(str.text);
        return ret;
    }

    /// <summary>
    /// Writes every setting of the current property set to an XML file that STLoadXMLSettings
    /// reads back unchanged (string values in quotes, XML's own characters as entities). Returns 0,
    /// or -1 when the file cannot be written.
    /// </summary>
    internal static unsafe int STExportXMLSettings(void* hBarcode, sbyte* path)
    {
        sbyte* mode = stackalloc sbyte[2];
        mode[0] = (sbyte)'w';
        mode[1] = 0;
        _iobuf* fp = _st_fopen(hBarcode, path, mode);
        if (fp == null)
            return -1;

        sbyte* val = stackalloc sbyte[512];
        int ret = _st_xml_write(fp, "<Settings>\n");
        for (int i = 0; i < stSettings.Length; i++)
        {
            fixed (byte* tag = System.Text.Encoding.ASCII.GetBytes(stSettings[i].Tag + "\0"))
                _st_get_property(hBarcode, (sbyte*)tag, val, 512);
            string quote = stSettings[i].Size == 0 ? "" : "\"";
            ret |= _st_xml_write(fp, "  <" + stSettings[i].Tag + ">" + quote + System.Security.SecurityElement.Escape(new string(val)) + quote + "</" + stSettings[i].Tag + ">\n");
        }
        ret |= _st_xml_write(fp, "</Settings>\n");
        if (fclose(fp) != 0)
            ret = -1;
        return ret;
    }

    private static unsafe int _st_xml_write(_iobuf* fp, string text)
    {
        fixed (byte* p = System.Text.Encoding.Default.GetBytes(text + "\0"))
            return fputs((sbyte*)p, fp) < 0 ? -1 : 0;
    }
}
