/*
 * Gives typed access to the images and texts compiled into this assembly's Resources resource set.
 * Every property goes through one shared ResourceManager, built on first use, and passes the
 * shared Culture with each lookup. Setting Culture before a read therefore decides which localized
 * entry that read returns. Images are fetched with GetObject and cast to Bitmap, and texts are
 * fetched with GetString.
 */
namespace Zenderen.Zenderen_DATA {
    using System;
    
    
    /// <summary>
    ///   Images and texts of Resources.resx: toolbar images, the single-instance message and the
    ///   report templates.
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// Created lazily by the ResourceManager property and reused for every later lookup; it
        /// stays null until the first property read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture handed to every lookup; while it is null, the ResourceManager uses the calling
        /// thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Nothing to set up here, since every member of the class is static.
        /// </summary>
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    // The base name must match the namespace-qualified name of the embedded
                    // .resources data in this assembly, or the first lookup throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zenderen.Zenderen_DATA.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// The field is static, so a new value applies to every later read through these
        /// properties, from any caller; values read earlier are not affected.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Looked up by key in the set for Culture, falling back through parent cultures to the
        /// neutral set. The cast gives null when no entry has the key, and throws
        /// InvalidCastException when the entry is not a Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CopyHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CopyHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap PasteHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PasteHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ShowAllCommentsHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShowAllCommentsHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap book_reportHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("book_reportHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap RightArrowHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RightArrowHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap DoubleRightArrowHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DoubleRightArrowHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap openHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("openHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap saveHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("saveHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap DeleteHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DeleteHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap OptionsHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OptionsHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Help {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Help", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap PrintPreviewHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrintPreviewHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap PrintHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrintHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Redo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Redo", resourceCulture)));
            }
        }
        
        /// <summary>
        /// GetString gives null when no set in the fallback chain has the key, and throws
        /// InvalidOperationException when the entry is not a string.
        /// </summary>
        internal static string SingleProgramInstanceMessage {
            get {
                return ResourceManager.GetString("SingleProgramInstanceMessage", resourceCulture);
            }
        }
        
        internal static string report_template {
            get {
                return ResourceManager.GetString("report_template", resourceCulture);
            }
        }
        
        internal static string batch_template {
            get {
                return ResourceManager.GetString("batch_template", resourceCulture);
            }
        }
    }
}
