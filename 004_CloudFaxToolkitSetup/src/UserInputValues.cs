 
 namespace CloudFaxToolkit.Setup 
 { 
     /// <summary>
     /// Explicit values keep casts to and from int stable if members are reordered.
     /// </summary>
     public enum Platform 
     { 
         x64 = 0, 
         x86 = 1 
     }

     public enum DbInstallType
     {
         /// <summary>
         /// None is 0, so an unset field means no database choice.
         /// </summary>
         None = 0,
         /// <summary>
         /// Create SQL Database
         /// </summary>
         Sql_New = 1,
         /// <summary>
         /// Use Existing  SQL Database
         /// </summary>
         Sql_Existing = 2,
         /// <summary>
         /// File no sql server.
         /// </summary>
         File = 3
     }

     public enum WizardType
     {
         Install = 0,
         Update = 1,
         UnInstall = 2
     }

 } 
