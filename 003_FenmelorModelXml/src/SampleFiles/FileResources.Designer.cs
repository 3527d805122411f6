namespace Fenmelor.Model.Xml.SampleFiles {
    /// <summary>
    ///   The sample school documents that ship with the program, one XML document per horizon.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class FileResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal FileResources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Fenmelor.Model.Xml.SampleFiles.FileResources", typeof(FileResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   The demo school, first semester.
        /// </summary>
        public static string DemoSem1 => ResourceManager.GetString("DemoSem1");
        
        /// <summary>
        ///   The demo school, second semester.
        /// </summary>
        public static string DemoSem2 => ResourceManager.GetString("DemoSem2");
        
        /// <summary>
        ///   The demo school with courses (student groups) of the upper grades.
        /// </summary>
        public static string KursDemo => ResourceManager.GetString("KursDemo");
    }
}
