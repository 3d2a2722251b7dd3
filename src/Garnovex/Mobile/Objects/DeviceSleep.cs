namespace Garnovex.Mobile.Objects
{
    /// <summary>
    /// Stand-in for the handheld's power control: on the device this keeps the unit from
    /// suspending while the program runs. A desktop has no device idle timer, so nothing is done.
    /// </summary>
    public class DeviceSleep
    {
        public void DisableDeviceSleep()
        {
        }
    }
}
