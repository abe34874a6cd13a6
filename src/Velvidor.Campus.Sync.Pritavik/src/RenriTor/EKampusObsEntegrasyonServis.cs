namespace RenriTor
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://obs.ws.mergentechkampus.mergentech.com.tr/", ConfigurationName="RenriTor.EKampusObsEntegrasyonServis")]
    public interface EKampusObsEntegrasyonServis
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/fakulteL" +
            "isteleRequest", ReplyAction="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/fakulteListeleResp" +
            "onse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<fakulteListeleResponse> fakulteListeleAsync(fakulteListeleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/bolumList" +
            "eleRequest", ReplyAction="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/bolumListeleResponse" +
            "")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<bolumListeleResponse> bolumListeleAsync(bolumListeleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/programLi" +
            "steleRequest", ReplyAction="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/programListeleRespo" +
            "nse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<programListeleResponse> programListeleAsync(programListeleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/dersList" +
            "eleRequest", ReplyAction="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/dersListeleResponse" +
            "")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<dersListeleResponse> dersListeleAsync(dersListeleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/egitmenL" +
            "isteleRequest", ReplyAction="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/egitmenListeleResp" +
            "onse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<egitmenListeleResponse> egitmenListeleAsync(egitmenListeleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/ogrenciLi" +
            "steleRequest", ReplyAction="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/ogrenciListeleRespo" +
            "nse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ogrenciListeleResponse> ogrenciListeleAsync(ogrenciListeleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/dersEgitm" +
            "enOgrenciListeleRequest", ReplyAction="http://obs.ws.mergentechkampus.mergentech.com.tr/EKampusObsEntegrasyonServis/dersEgitmenOgre" +
            "nciListeleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<dersEgitmenOgrenciListeleResponse> dersEgitmenOgrenciListeleAsync(dersEgitmenOgrenciListeleRequest request);
    }
    
}
