using System.Collections.Generic;
using Newtonsoft.Json;

namespace PdfDocument 
{
    /// <summary>
    /// Retrieved from External Json File
    /// </summary>
    public class Snippet
    {
       /// <summary>
       /// Property names match the JSON keys as written, so renaming them changes what gets
       /// deserialized.
       /// </summary>
       public string prefix { get; set; }
    
       /// <summary>
       /// Each string is one line of the snippet body.
       /// </summary>
       public List<string> body { get; set; }
       
       public string description { get; set; }
    }
}
