namespace Garnovex.Mobile.Objects
{
    /// <summary>
    /// The handheld's power control: DisableDeviceSleep keeps the unit from suspending while the
    /// program runs. Here there is no device idle timer to hold off, so it does nothing.
    /// </summary>
    public class DeviceSleep
    {
        public void DisableDeviceSleep()
        {
        }
    }
}
