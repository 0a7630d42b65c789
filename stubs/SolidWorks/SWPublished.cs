// Stand-in of the SolidWorks API for running the add-in here, not SolidWorks: the interface an add-in
// implements so the host can connect it (here the example host plays SolidWorks' part).
namespace SWPublished
{
    public interface ISwAddin
    {
        bool ConnectToSW(object ThisSW, int Cookie);

        bool DisconnectFromSW();
    }
}
