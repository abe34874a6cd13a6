// The client side of the EKampusObsEntegrasyonServis contract (the shape dotnet-svcutil gives): data types, message contracts and the client.
namespace RenriTor
{
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Xml.Serialization;

    public partial class authentication
    {
        /// <summary>
        /// `XmlSerializer` writes these three elements unqualified and in `Order` sequence,
        /// `firmaKodu` first, whatever order the properties are declared in.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public int firmaKodu { get; set; }
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string kullaniciKodu { get; set; }
        /// <summary>
        /// `kullaniciSifresi` goes out as plain element text. Only the transport security chosen
        /// for the address protects it on the wire.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string kullaniciSifresi { get; set; }
    }

    public partial class obsDataIstek
    {
        /// <summary>
        /// `authentication` is the first child of the request. If it is null, `XmlSerializer`
        /// leaves the element out.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public authentication authentication { get; set; }
        /// <summary>
        /// `XmlSerializer` pairs `yil` with `yilSpecified`. The element is written only when
        /// `yilSpecified` is true, so setting `yil` and leaving `yilSpecified` false sends no `yil`
        /// at all. On reading, `yilSpecified` shows whether the element was present.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public int yil { get; set; }
        [XmlIgnore]
        public bool yilSpecified { get; set; }
        /// <summary>
        /// The same pairing applies here: `donemTur` is sent only when `donemTurSpecified` is true.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public int donemTur { get; set; }
        [XmlIgnore]
        public bool donemTurSpecified { get; set; }
        /// <summary>
        /// `grupId` is a long and follows the same rule. An unset `grupIdSpecified` omits the
        /// element instead of sending 0.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public long grupId { get; set; }
        [XmlIgnore]
        public bool grupIdSpecified { get; set; }
    }

    public partial class fakulteData
    {
        /// <summary>
        /// Classes without `XmlElement` attributes are read by property name. A missing element
        /// leaves an int at 0 and a string at null.
        /// </summary>
        public int fakulteKodu { get; set; }
        public string fakulteAdi { get; set; }
    }
    public partial class bolumData
    {
        public int fakulteKodu { get; set; }
        public int bolumKodu { get; set; }
        public string bolumAdi { get; set; }
    }
    public partial class programData
    {
        public int fakulteKodu { get; set; }
        public int bolumKodu { get; set; }
        public int programKodu { get; set; }
        public string programAdi { get; set; }
    }

    public partial class dersData
    {
        public int programKodu { get; set; }
        public string programAdi { get; set; }
        public string dersKodu { get; set; }
        public string dersAdi { get; set; }
        public long grupId { get; set; }
        public string grupAdi { get; set; }
        public long egitmenId { get; set; }
        /// <summary>
        /// `IsNullable` lets the service send `yariyil` as an explicit nil element, which reads as
        /// null. An absent element also leaves it null.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? yariyil { get; set; }
    }

    public partial class egitmenData
    {
        public long egitmenId { get; set; }
        public string egitmenEposta { get; set; }
        public string egitmenAdi { get; set; }
        public string egitmenSoyadi { get; set; }
    }

    public partial class ogrenciData
    {
        public long ogrenciId { get; set; }
        public string ogrenciNo { get; set; }
        public string tcKimlikNo { get; set; }
        public string ogrenciAd { get; set; }
        public string ogrenciSoyad { get; set; }
        public string ogrenciEposta { get; set; }
        public int cinsiyet { get; set; }
    }

    public partial class dersEgitmenOgrenciData
    {
        public string programAdi { get; set; }
        public long grupId { get; set; }
        public string dersAdi { get; set; }
        public long ogrenciId { get; set; }
        public string ogrenciEposta { get; set; }
        public string ogrenciNo { get; set; }
        public string tcKimlikNo { get; set; }
        public string ogrenciAd { get; set; }
        public string ogrenciSoyad { get; set; }
        public int cinsiyet { get; set; }
    }

    public partial class dersDataCevap
    {
        /// <summary>
        /// `basarili` has three states: true, false, or null when the element is nil or absent. A
        /// null is not the same as false.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public bool? basarili { get; set; }
        /// <summary>
        /// Naming the array element flattens it. Each item is a sibling `dersDataList` element
        /// directly under the answer, with no wrapping list element.
        /// </summary>
        [XmlElement("dersDataList")]
        public dersData[] dersDataList { get; set; }
    }
    public partial class egitmenDataCevap
    {
        /// <summary>
        /// This uses the same three-state flag and flattened list layout as `dersDataCevap`.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public bool? basarili { get; set; }
        [XmlElement("egitmenDataList")]
        public egitmenData[] egitmenDataList { get; set; }
    }
    public partial class ogrenciDataCevap
    {
        /// <summary>
        /// This uses the same three-state flag and flattened list layout as `dersDataCevap`.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public bool? basarili { get; set; }
        [XmlElement("ogrenciDataList")]
        public ogrenciData[] ogrenciDataList { get; set; }
    }
    public partial class dersEgitmenOgrenciDataCevap
    {
        /// <summary>
        /// This uses the same three-state flag and flattened list layout as `dersDataCevap`.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public bool? basarili { get; set; }
        [XmlElement("dersEgitmenOgrenciDataList")]
        public dersEgitmenOgrenciData[] dersEgitmenOgrenciDataList { get; set; }
    }

    /// <summary>
    /// The service namespace is kept in one constant, so every wrapper attribute below uses the
    /// same value through `Ns.Service`.
    /// </summary>
    static class Ns
    {
        public const string Service = "http://obs.ws.mergentechkampus.mergentech.com.tr/";
    }

    [MessageContract(WrapperName = "fakulteListele", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class fakulteListeleRequest { }
    [MessageContract(WrapperName = "bolumListele", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class bolumListeleRequest { }
    [MessageContract(WrapperName = "programListele", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class programListeleRequest { }

    [MessageContract(WrapperName = "dersListele", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class dersListeleRequest
    {
        /// <summary>
        /// `IsWrapped` puts the body inside a `dersListele` element in `Ns.Service`. `obsDataIstek`
        /// is the only body member, and therefore its single child.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public obsDataIstek obsDataIstek;
        /// <summary>
        /// The parameterless constructor lets the message be built empty and filled in later. The
        /// other constructor is the one the `obsDataIstek` overload of `dersListeleAsync` uses.
        /// </summary>
        public dersListeleRequest() { }
        public dersListeleRequest(obsDataIstek i) { obsDataIstek = i; }
    }
    [MessageContract(WrapperName = "egitmenListele", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class egitmenListeleRequest
    {
        /// <summary>
        /// Same layout as `dersListeleRequest`, but under the `egitmenListele` wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public obsDataIstek obsDataIstek;
        public egitmenListeleRequest() { }
        public egitmenListeleRequest(obsDataIstek i) { obsDataIstek = i; }
    }
    [MessageContract(WrapperName = "ogrenciListele", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class ogrenciListeleRequest
    {
        /// <summary>
        /// Same layout as `dersListeleRequest`, but under the `ogrenciListele` wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public obsDataIstek obsDataIstek;
        public ogrenciListeleRequest() { }
        public ogrenciListeleRequest(obsDataIstek i) { obsDataIstek = i; }
    }
    [MessageContract(WrapperName = "dersEgitmenOgrenciListele", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class dersEgitmenOgrenciListeleRequest
    {
        /// <summary>
        /// Same layout as `dersListeleRequest`, but under the `dersEgitmenOgrenciListele` wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public obsDataIstek obsDataIstek;
        public dersEgitmenOgrenciListeleRequest() { }
        public dersEgitmenOgrenciListeleRequest(obsDataIstek i) { obsDataIstek = i; }
    }

    [MessageContract(WrapperName = "fakulteListeleResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class fakulteListeleResponse
    {
        /// <summary>
        /// The `XmlElement` name flattens the array, so each item is a repeated `fakulteData`
        /// element directly inside the response wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement("fakulteData", Namespace = "")]
        public fakulteData[] fakulteData;
    }
    [MessageContract(WrapperName = "bolumListeleResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class bolumListeleResponse
    {
        /// <summary>
        /// Flattened the same way: each item is a `bolumData` element directly inside the wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement("bolumData", Namespace = "")]
        public bolumData[] bolumData;
    }
    [MessageContract(WrapperName = "programListeleResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class programListeleResponse
    {
        /// <summary>
        /// Flattened the same way: each item is a `programData` element directly inside the
        /// wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        [XmlElement("programData", Namespace = "")]
        public programData[] programData;
    }
    [MessageContract(WrapperName = "dersListeleResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class dersListeleResponse
    {
        /// <summary>
        /// Unlike the three list responses above, this one carries a single `dersDataCevap`, which
        /// holds a success flag and its own flattened list.
        /// </summary>
        [MessageBodyMember(Namespace = "", Order = 0)]
        public dersDataCevap dersDataCevap;
    }
    [MessageContract(WrapperName = "egitmenListeleResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class egitmenListeleResponse
    {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public egitmenDataCevap egitmenDataCevap;
    }
    [MessageContract(WrapperName = "ogrenciListeleResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class ogrenciListeleResponse
    {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public ogrenciDataCevap ogrenciDataCevap;
    }
    [MessageContract(WrapperName = "dersEgitmenOgrenciListeleResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public partial class dersEgitmenOgrenciListeleResponse
    {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public dersEgitmenOgrenciDataCevap dersEgitmenOgrenciDataCevap;
    }

    public partial class EKampusObsEntegrasyonServisClient : ClientBase<EKampusObsEntegrasyonServis>, EKampusObsEntegrasyonServis
    {
        public enum EndpointConfiguration { EKampusObsEntegrasyonServisPort }

        /// <summary>
        /// The binding and endpoint both come from `remoteAddress`. The https check ignores case,
        /// so an address starting with HTTPS also gets Transport security. The quotas are raised to
        /// their maximum so large lists are not rejected by the default 65536-byte message limit.
        /// `AllowCookies` keeps cookies the service sets and sends them on later calls through this
        /// client.
        /// </summary>
        public EKampusObsEntegrasyonServisClient(EndpointConfiguration endpointConfiguration, string remoteAddress)
            : base(GetBinding(remoteAddress), new EndpointAddress(remoteAddress)) { }

        // Plain SOAP 1.1 over HTTP, or over TLS when the address is https.
        static BasicHttpBinding GetBinding(string address) => new(address != null && address.StartsWith("https", System.StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
        {
            MaxBufferSize = int.MaxValue,
            MaxReceivedMessageSize = int.MaxValue,
            ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
            AllowCookies = true
        };

        /// <summary>
        /// Each call goes straight to the channel that `ClientBase` opens on first use. Faults and
        /// transport errors come back through the returned Task.
        /// </summary>
        public Task<fakulteListeleResponse> fakulteListeleAsync(fakulteListeleRequest request) => Channel.fakulteListeleAsync(request);
        public Task<bolumListeleResponse> bolumListeleAsync(bolumListeleRequest request) => Channel.bolumListeleAsync(request);
        public Task<programListeleResponse> programListeleAsync(programListeleRequest request) => Channel.programListeleAsync(request);
        public Task<dersListeleResponse> dersListeleAsync(dersListeleRequest request) => Channel.dersListeleAsync(request);
        public Task<egitmenListeleResponse> egitmenListeleAsync(egitmenListeleRequest request) => Channel.egitmenListeleAsync(request);
        public Task<ogrenciListeleResponse> ogrenciListeleAsync(ogrenciListeleRequest request) => Channel.ogrenciListeleAsync(request);
        public Task<dersEgitmenOgrenciListeleResponse> dersEgitmenOgrenciListeleAsync(dersEgitmenOgrenciListeleRequest request) => Channel.dersEgitmenOgrenciListeleAsync(request);

        /// <summary>
        /// These overloads build the message contract for the caller. The `fakulte`, `bolum` and
        /// `program` calls carry no body, so their requests are empty wrapper elements.
        /// </summary>
        public Task<fakulteListeleResponse> fakulteListeleAsync() => fakulteListeleAsync(new fakulteListeleRequest());
        public Task<bolumListeleResponse> bolumListeleAsync() => bolumListeleAsync(new bolumListeleRequest());
        public Task<programListeleResponse> programListeleAsync() => programListeleAsync(new programListeleRequest());
        /// <summary>
        /// Calling `dersListeleAsync(null)` does not compile, because null fits both this overload
        /// and the `dersListeleRequest` one. The caller must cast it to choose.
        /// </summary>
        public Task<dersListeleResponse> dersListeleAsync(obsDataIstek istek) => dersListeleAsync(new dersListeleRequest(istek));
        public Task<egitmenListeleResponse> egitmenListeleAsync(obsDataIstek istek) => egitmenListeleAsync(new egitmenListeleRequest(istek));
        public Task<ogrenciListeleResponse> ogrenciListeleAsync(obsDataIstek istek) => ogrenciListeleAsync(new ogrenciListeleRequest(istek));
        public Task<dersEgitmenOgrenciListeleResponse> dersEgitmenOgrenciListeleAsync(obsDataIstek istek) => dersEgitmenOgrenciListeleAsync(new dersEgitmenOgrenciListeleRequest(istek));
    }
}
