 /*
  * Mirrors the service controller's states and adds two values for a service that is not installed
  * or could not be queried.
  */
 using System.ServiceProcess; 
 
 namespace CloudFaxToolkit.Setup 
 { 
     public enum CftServiceStatus 
     { 
         /// <summary>
         /// 100 and 101 sit above the controller's values 1 to 7, so they never collide with a cast
         /// controller state.
         /// </summary>
         NonInstalled = 100, 
         Error = 101, 
         // Service Status     // Service Contoller Value 
         Running = ServiceControllerStatus.Running, 
         StartPending = ServiceControllerStatus.StartPending, 
         Stopped = ServiceControllerStatus.Stopped, 
         StopPending = ServiceControllerStatus.StopPending, 
         Paused = ServiceControllerStatus.Paused, 
         PausePending = ServiceControllerStatus.PausePending, 
         ContinuePending = ServiceControllerStatus.ContinuePending, 
     } 
 } 
