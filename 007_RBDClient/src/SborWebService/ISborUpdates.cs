namespace RBD.Client.SborWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute( "System.ServiceModel", "4.0.0.0" )]
    [System.ServiceModel.ServiceContractAttribute( ConfigurationName = "SborWebService.ISborUpdates" )]
    public interface ISborUpdates
    {
        [System.ServiceModel.OperationContractAttribute( Action = "http://tempuri.org/ISborUpdates/Connect", ReplyAction = "http://tempuri.org/ISborUpdates/ConnectResponse" )]
        System.Net.NetworkCredential Connect( string login, string password );

        [System.ServiceModel.OperationContractAttribute( Action = "http://tempuri.org/ISborUpdates/Disconnect", ReplyAction = "http://tempuri.org/ISborUpdates/DisconnectResponse" )]
        void Disconnect();

        [System.ServiceModel.OperationContractAttribute( Action = "http://tempuri.org/ISborUpdates/CheckLastVersion", ReplyAction = "http://tempuri.org/ISborUpdates/CheckLastVersionResponse" )]
        RBD.Client.SborWebService.FileInfo CheckLastVersion( decimal versionApplication, decimal versionDatabase );

        [System.ServiceModel.OperationContractAttribute( Action = "http://tempuri.org/ISborUpdates/GetFileInfo", ReplyAction = "http://tempuri.org/ISborUpdates/GetFileInfoResponse" )]
        RBD.Client.SborWebService.FileInfo GetFileInfo( System.Guid id );

        [System.ServiceModel.OperationContractAttribute( Action = "http://tempuri.org/ISborUpdates/ReceiveFile", ReplyAction = "http://tempuri.org/ISborUpdates/ReceiveFileResponse" )]
        byte[] ReceiveFile( System.Guid id, long startPosition, long size );
    }
}
