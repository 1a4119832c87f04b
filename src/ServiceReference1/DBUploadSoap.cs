namespace ClassSchedule.ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.DBUploadSoap")]
    public interface DBUploadSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/UploadData", ReplyAction="*")]
        System.IAsyncResult BeginUploadData(ClassSchedule.ServiceReference1.UploadDataRequest request, System.AsyncCallback callback, object asyncState);
        
        ClassSchedule.ServiceReference1.UploadDataResponse EndUploadData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IsAvailable", ReplyAction="*")]
        System.IAsyncResult BeginIsAvailable(System.AsyncCallback callback, object asyncState);
        
        bool EndIsAvailable(System.IAsyncResult result);
    }
}
