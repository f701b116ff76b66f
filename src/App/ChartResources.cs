/*
 * Looks up images, one icon and one data stream kept in the assembly's embedded resources, through
 * a single ResourceManager that every accessor shares. The manager is built on first use from a
 * base name read from StringTable and this type's assembly. Every accessor passes the shared
 * culture field, so setting Culture changes what all later lookups return. Each accessor fetches
 * one entry by a key from StringTable and casts it to the type it declares.
 * ScriptRuleChartControl, for example, takes its toolbar images from LinesBitmap and
 * MoneyBoxBitmap.
 */
namespace App {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class ChartResources {
        
        /// <summary>
        /// Created lazily by the Resources getter and then reused for the life of the process. It
        /// is never reset, so a later Culture change does not rebuild it; the change only alters
        /// the culture argument passed on each lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is set. A null culture passed to GetObject or GetStream makes
        /// ResourceManager use the current thread's UI culture. When a localized entry is absent,
        /// the lookup falls back through parent cultures to the neutral resources.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static and the type keeps no per-instance state, so an instance would
        /// add nothing to these lookups.
        /// </summary>
        internal ChartResources() {
        }
        
        /// <summary>
        /// EditorBrowsableState.Advanced hides this from IntelliSense by default. Code in this
        /// assembly can still call it directly to read, by key name, entries that have no accessor
        /// here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources {
            get {
                // A plain null check, so the manager is constructed only on the first read and no
                // resource data is touched until some accessor runs.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name from GetString303 must match the name of the embedded
                    // resources in this assembly. Construction does not check this, so a mismatch
                    // surfaces later as a MissingManifestResourceException on the first GetObject
                    // or GetStream.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::App.StringTables.StringTable.GetString303(), typeof(ChartResources).Assembly);
                    resourceMan = temp;
                }
                // Returning the cached instance also keeps ResourceManager's own per-culture
                // resource-set cache alive, so repeated lookups for a culture after the first do
                // not reload the resource data.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Holds the override culture that every accessor below passes to the manager. Set it
        /// before reading resources, because bitmaps callers already hold are not fetched again
        /// when it changes.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // No validation: assigning null restores the default behaviour of using the current UI
            // culture.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The accessors follow one pattern: accessor number n in source order reads key
        /// GetString(303 + n). AddBitmap, the first, uses GetString304, and ExceptionBitmap, the
        /// 58th, uses GetString361. Keep this alignment in mind when matching an accessor to its
        /// key.
        /// </summary>
        internal static global::System.Drawing.Bitmap AddBitmap() {
            // GetObject returns null when this key has no entry for the culture or any of its
            // fallbacks. The cast below passes that null through, so callers may receive null
            // rather than an exception.
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString304(), resourceCulture);
            // A direct cast, not "as": if the entry holds something other than a Bitmap, this
            // throws InvalidCastException instead of returning null.
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap EditBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString305(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap DeleteBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString306(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap TabHighlightBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString307(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// ScriptRuleChartControl uses this as the image of its money-box toolbar button.
        /// </summary>
        internal static global::System.Drawing.Bitmap MoneyBoxBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString308(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// The numeral in each ResourceBitmapNN name equals its position in this list.
        /// ResourceBitmap06 is sixth and reads GetString309, which is 303 + 6.
        /// </summary>
        internal static global::System.Drawing.Bitmap ResourceBitmap06() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString309(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap07() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString310(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap DataCenterBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString311(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap09() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString312(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap10() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString313(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap11() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString314(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap12() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString315(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap13() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString316(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap14() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString317(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap15() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString318(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap16() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString319(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap17() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString320(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap18() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString321(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap19() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString322(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap20() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString323(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap21() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString324(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// The only accessor that returns an Icon. It sits at position 22 and reads GetString325,
        /// and its cast requires the entry to hold an Icon; an entry stored as a bitmap would fail
        /// with InvalidCastException.
        /// </summary>
        internal static global::System.Drawing.Icon MainFormIcon() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString325(), resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
        
        /// <summary>
        /// Position 23, key GetString326. Numbering continues without a gap after the icon, and
        /// ResourceBitmap24 below resumes the numeric names.
        /// </summary>
        internal static global::System.Drawing.Bitmap ExitBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString326(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap24() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString327(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap25() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString328(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Assigned in ScriptRuleChartControl.InitializeComponent as the image of the line-view
        /// toolbar button.
        /// </summary>
        internal static global::System.Drawing.Bitmap LinesBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString329(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImportPriceDataBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString330(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap28() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString331(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap29() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString332(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap30() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString333(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap31() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString334(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap AboutLogoBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString335(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap SplashLogoBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString336(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap MainFormBackgroundBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString337(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap AboutAppBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString338(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap36() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString339(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap37() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString340(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ImportMTOrdersBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString341(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap WebsiteBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString342(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap InstrumentsBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString343(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap41() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString344(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap42() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString345(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap43() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString346(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap44() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString347(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap45() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString348(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap46() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString349(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap47() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString350(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap48() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString351(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Unlike the other accessors, this calls GetStream and returns the entry as a stream
        /// rather than casting an object. GetStream throws InvalidOperationException when the entry
        /// is not a stream and returns null when the key is absent. Its position is 49, so the key
        /// is GetString352.
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream BundledPriceDataStream() {
            return Resources.GetStream(global::App.StringTables.StringTable.GetString352(), resourceCulture);
        }
        
        /// <summary>
        /// Position 50 with GetString353, directly after the stream accessor, so the stream takes a
        /// regular slot in the same sequence.
        /// </summary>
        internal static global::System.Drawing.Bitmap ResourceBitmap50() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString353(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap51() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString354(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap52() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString355(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap53() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString356(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap54() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString357(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap55() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString358(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap56() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString359(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        internal static global::System.Drawing.Bitmap ResourceBitmap57() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString360(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        /// Last accessor in the sequence, at position 58 with key GetString361.
        /// </summary>
        internal static global::System.Drawing.Bitmap ExceptionBitmap() {
            object obj = Resources.GetObject(global::App.StringTables.StringTable.GetString361(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
