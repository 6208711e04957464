// Stand-in for the ETABSv1 API namespace: its entry object, model and the enum values the project uses.
namespace ETABSv1
{
    public interface cOAPI
    {
        cSapModel SapModel { get; }
    }

    public interface cSapModel : EtabsApi.cSapModel<eUnits, eForce, eLength, eTemperature, eItemTypeElm, eFramePropType>
    {
    }

    public enum eUnits { kN_m_C }
    public enum eForce { kN }
    public enum eLength { m }
    public enum eTemperature { C }
    public enum eItemTypeElm { ObjectElm }
    public enum eFramePropType { I, Channel, Rectangular, Circle }
}
