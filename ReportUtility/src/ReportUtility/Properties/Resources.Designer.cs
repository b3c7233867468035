namespace ReportUtility.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ReportUtility.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap F0 {
            get {
                object obj = ResourceManager.GetObject("F0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap F0Fh {
            get {
                object obj = ResourceManager.GetObject("F0Fh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap F0orFh {
            get {
                object obj = ResourceManager.GetObject("F0orFh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Fd {
            get {
                object obj = ResourceManager.GetObject("Fd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to !DOCTYPE html
        ///&lt;html&gt;
        ///  &lt;head&gt;  &lt;style type=&quot;text/css&quot;&gt;
        ///       .DataTable{
        ///       border-collapse: collapse;
        ///       width: auto;
        ///       }
        ///      .DataTable th {
        ///          background-color: #132d6b;
        ///          color: white;
        ///       }
        ///      .DataTable td{
        ///          border: thin solid #132d6b;
        ///          text-align:center;
        ///          font-size:15px;
        ///          padding-left:3px;
        ///          padding-right:3px;
        ///         border-bottom: none;
        ///
        ///       }
        ///  &lt;/style&gt;&lt;/head&gt;
        ///
        ///  &lt;body style=&quot;alignment-adjust: Provide style=font-size:10pt&gt;
        ///       &lt;table&gt;
        ///         &lt;thead&gt;
        ///             &lt;tr&gt;
        ///              &lt;th colspan=&quot;7&quot;  &gt;
        ///                 &lt;br /&gt;
        ///       [rest of string was truncated]&quot;;.
        /// </summary>
        public static string HtmlReportTemplate_1 {
            get {
                return ResourceManager.GetString("HtmlReportTemplate_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to !DOCTYPE html
        ///&lt;html&gt;
        ///  &lt;head&gt;  &lt;style type=&quot;text/css&quot;&gt;
        ///       .DataTable{
        ///       border-collapse: collapse;
        ///       width: auto;
        ///       }
        ///      .DataTable th {
        ///          background-color: #132d6b;
        ///          color: white;
        ///       }
        ///      .DataTable td{
        ///          border: thin solid #132d6b;
        ///          text-align:center;
        ///          font-size:15px;
        ///          padding-left:3px;
        ///          padding-right:3px;
        ///         border-bottom: none;
        ///
        ///       }
        ///  &lt;/style&gt;&lt;/head&gt;
        ///
        ///  &lt;body  alignment-adjust: Provide style=font-size:10pt&gt;
        ///       &lt;table&gt;
        ///         &lt;thead&gt;
        ///             &lt;tr&gt;
        ///              &lt;th colspan=&quot;8&quot;  &gt;
        ///                 &lt;br /&gt;&lt;br /&gt;
        ///                 &lt;img&gt;
        ///                &lt;/img&gt;
        ///[rest of string was truncated]&quot;;.
        /// </summary>
        public static string HtmlReportTemplate_1_3 {
            get {
                return ResourceManager.GetString("HtmlReportTemplate_1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to !DOCTYPE html
        ///&lt;html&gt;
        ///this is format 2.
        ///&lt;/html&gt;.
        /// </summary>
        public static string HtmlReportTemplate_2 {
            get {
                return ResourceManager.GetString("HtmlReportTemplate_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to !DOCTYPE html
        ///&lt;html&gt;
        ///  &lt;head&gt;  &lt;style type=&quot;text/css&quot;&gt;
        ///       .DataTable{
        ///       border-collapse: collapse;
        ///       width: auto;
        ///       }
        ///      .DataTable th {
        ///          background-color: #132d6b;
        ///          color: white;
        ///       }
        ///      .DataTable td{
        ///          border: thin solid #132d6b;
        ///          text-align:center;
        ///          font-size:15px;
        ///          padding-left:3px;
        ///          padding-right:3px;
        ///         border-bottom: none;
        ///
        ///       }
        ///  &lt;/style&gt;&lt;/head&gt;
        ///  &lt;body style=&quot;alignment-adjust: Provide style=font-size:10pt&gt;
        ///       &lt;table&gt;
        ///         &lt;thead&gt;
        ///             &lt;tr&gt;
        ///              &lt;th colspan=&quot;7&quot;  &gt;
        ///                 &lt;br /&gt;&lt;br /&gt;
        ///                 &lt;img&gt;
        ///                &lt;/img&gt;
        ///[rest of string was truncated]&quot;;.
        /// </summary>
        public static string HtmlReportTemplate_3 {
            get {
                return ResourceManager.GetString("HtmlReportTemplate_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to !DOCTYPE html
        ///&lt;html&gt;
        ///  &lt;head&gt;  &lt;style type=&quot;text/css&quot;&gt;
        ///       .DataTable{
        ///       border-collapse: collapse;
        ///       width: auto;
        ///       }
        ///      .DataTable th {
        ///          background-color: #132d6b;
        ///          color: white;
        ///       }
        ///      .DataTable td{
        ///          border: thin solid #132d6b;
        ///          text-align:center;
        ///          font-size:15px;
        ///          padding-left:3px;
        ///          padding-right:3px;
        ///         border-bottom: none;
        ///
        ///       }
        ///  &lt;/style&gt;&lt;/head&gt;&lt;div align=&quot;center&quot;&gt;
        ///&lt;p&gt;&lt;b&gt;{REPORT_TYPE}&lt;br /&gt;
        ///      {STAGE_NAME}&lt;/b&gt;&lt;/p&gt;
        ///&lt;img  src=&quot;{GRAPH_IMAGE_SOURCE}&quot;&gt;&lt;/img&gt;
        ///&lt;/div&gt;
        ///&lt;/html&gt;.
        /// </summary>
        public static string HtmlReportTemplate_3_3 {
            get {
                return ResourceManager.GetString("HtmlReportTemplate_3_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to !DOCTYPE html
        ///&lt;html&gt;
        ///this is format 4.
        ///&lt;/html&gt;.
        /// </summary>
        public static string HtmlReportTemplate_4 {
            get {
                return ResourceManager.GetString("HtmlReportTemplate_4", resourceCulture);
            }
        }
    }
}
