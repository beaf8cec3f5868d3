 /*
  * Each wizard page implements this so the main form can drive its Next and Back buttons.
  */
 namespace CloudFaxToolkit.Setup 
 { 
     public interface ISetupCtrl 
     { 
         bool InitCalled { get; } 
         void Init(); 
         bool CanLoad { get; } 
         bool BtnNextVisible { get; } 
         bool BtnNextEnabled { get; } 
         bool BtnBackVisible { get; } 
         bool BtnBackEnabled { get; } 
         /// <summary>
         /// Returning false keeps the wizard on the current page.
         /// </summary>
         bool BtnNextClicked(); 
         bool BtnBackClicked(); 
     } 
 } 
