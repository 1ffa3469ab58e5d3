using System;
using System.Collections;
using System.Reflection;
using System.IO;

namespace Pelmevia.Mobile.PPC
{
    /*  This class uses a template ZPL file to fill in field values for Zebra printers
     *  located in a designated default printer template folder or a template folder
     *  created by the user.
     *      Zebra Printer templates have the following format:
     #RetainCalMode
                                
     ^XA
     ^MNM

     ^JUS
     ^LH30,95

     ^FO220,0,0^FDTEST^FS

     ^FO30,10^GE250,20,3^FS
     ^FT310,100^AOI^FD#DESC^FS
     ^FT235,90^AOI,34,22^FD#LOCATION^FS

     ^BY,2.0,94
     ^FT30,216^A0N,67,34^B3N,,N,,Y,N^FD>:#ITEMNUMBER^FS
     ^XZ
*/
public class WtPrinterZPLTemplate
{
  public static string ITEMLABELTEMPLATEFILE = "i_ItemNumber.txt";
  public static string ADDTRANLABELTEMPLATEFILE = "i_ItemNumber.txt";

    private string m_PrintTemplateFile = "";
    private string m_sPrintString = "";
    private string m_sPrintTemplate = "";
    /// <summary>
    /// Placeholders SetValue may replace. Every load adds to this list and nothing clears it, so
    /// names from an earlier load stay accepted.
    /// </summary>
    private ArrayList m_TemplateNames = new ArrayList();

    public WtPrinterZPLTemplate()
    {
    }

    public string PrintTemplateFile
    {
             get { return m_PrintTemplateFile;}
             set    {m_PrintTemplateFile = value;}
    }
    #region Method calls

    public string GetString()
    {
        return m_sPrintString;
    }

    /// <summary>
    /// Replaces every occurrence of sKey in the working string, and only when sKey is a known
    /// placeholder. Errors are ignored and leave the string as it was. Filled placeholders are gone
    /// afterwards, so call Reload before the next label.
    /// </summary>
    public void SetValue(string sKey, string sVal)
    {
        try
        {
            if (m_TemplateNames.Contains(sKey))
            {
                string sTemp = m_sPrintString.Replace(sKey, sVal);
                m_sPrintString = sTemp;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Restores the working string from the loaded template so its placeholders can be filled
    /// again.
    /// </summary>
    public void Reload()
    {
        m_sPrintString = m_sPrintTemplate;  
    }

    /// <summary>
    /// Built-in templates, chosen by PrintTemplateFile. A name that matches neither check leaves
    /// both strings as they were.
    /// </summary>
    public void LoadDefaultTemplate()
    {
        if (m_PrintTemplateFile == ITEMLABELTEMPLATEFILE)
        {
            m_sPrintString = "^XA" +
                             "^FO47,47^CI0^A0N,40,20^FR^FD#DESC#^FS" +
                             "^FO47,90^BY2,2.0,60^BCN,60,Y,N,N^FR^FD>:#ITEMNUMBER#^FS" +
                             "^XZ";
            m_sPrintTemplate = m_sPrintString;
            m_TemplateNames.Add("#ITEMNUMBER#");
            m_TemplateNames.Add("#DESC#");
        }
        else if (m_PrintTemplateFile == ADDTRANLABELTEMPLATEFILE)
        {
            m_sPrintString = "^XA" +
                             "^FO47,47^CI0^A0N,40,20^FR^FD#DESC#^FS" +
                             "^FO47,90^BY2,2.0,60^BCN,60,Y,N,N^FR^FD>:#ITEMNUMBER#^FS" +
                             "^FO47,155^CI0^A0N,40,20^FR^FD#LOCATION#^FS" +
                             "^XZ";
            m_sPrintTemplate = m_sPrintString;
            m_TemplateNames.Add("#ITEMNUMBER#");
            m_TemplateNames.Add("#DESC#");
            m_TemplateNames.Add("#LOCATION#");
        }
    }

    public void LoadTemplate()
    {
        // Template files are looked up in the folder of the running assembly.
        string sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        if (!sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            sPath += Path.DirectorySeparatorChar;
        }
        sPath += m_PrintTemplateFile;
        LoadTemplate(sPath);
    }

    //  If template found, load it into the string internal to this object.
    //  File is broken into 2 parts:
    //      1. top part read into temp template variable used for the next report
    //      2. bottom part read into string variable used for next label
    public void LoadTemplate(string sTemplateName)
    {
        // Lines before the first line that begins with "^XA" are placeholder names, with blank
        // lines skipped. That line and everything after it form the template.
        m_sPrintTemplate = "";

        // Open user's file
        try
        {
            StreamReader r = new StreamReader(sTemplateName);
            string line = "";
            bool bTop = true; ;
            while (bTop && (line = r.ReadLine()) != null)
            {
                if (line.IndexOf("^XA") == 0)
                {
                    bTop = false;
                    // ReadLine drops the line break, so the "^XA" line runs straight into the text
                    // read next.
                    m_sPrintTemplate += line;
                }
                else 
                {
                    if (line.Trim().Length > 0)
                    {
                        m_TemplateNames.Add(line);
                    }
                }
            }

            m_sPrintTemplate += r.ReadToEnd();
            m_sPrintString = m_sPrintTemplate;

            r.Close();

        }
        catch (Exception)
        {
            // Any read error, including a missing file, falls back to the built-in template.
            LoadDefaultTemplate();
        }
    }
    #endregion
}
}
