namespace Text2PDF.EMRServiceEX.SELLAVIK {
    
    /// <remarks>The same EMRServiceEX service as VALBETRA's, at this site's own URL.</remarks>
    public partial class Service1 : global::Text2PDF.EMRServiceEX.VALBETRA.Service1 {
        
        /// <remarks/>
        public Service1() {
            this.Url = global::Text2PDF.Properties.Settings.Default.Text2PDF_EMRServiceEX_SELLAVIK_Service1;
        }
    }
    
    /// <remarks/>
    public partial class UploadEMRFileCompletedEventArgs : global::Text2PDF.EMRServiceEX.VALBETRA.UploadEMRFileCompletedEventArgs {
        
        internal UploadEMRFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void UploadEMRFileCompletedEventHandler(object sender, UploadEMRFileCompletedEventArgs e);
}
