namespace NorroRo.GUI
{
    partial class DlgMain
    {
    }
}
