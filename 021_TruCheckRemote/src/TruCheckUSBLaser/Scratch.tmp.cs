namespace TruCheckRemote.TruCheckUSBLaser {
public class CommandOptions{} public class ControlData{} public class ScanBuilder{} public class RemoteConfiguration{} public class MotorMetrics{} public class ConfigMetrics{} public class CUnitConvert: System.IDisposable{public void Dispose(){}} class WorkItemState{}
}
