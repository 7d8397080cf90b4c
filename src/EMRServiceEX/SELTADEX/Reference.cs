namespace Text2PDF.EMRServiceEX.SELTADEX {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void UploadEMRFileCompletedEventHandler(object sender, UploadEMRFileCompletedEventArgs e);
}
