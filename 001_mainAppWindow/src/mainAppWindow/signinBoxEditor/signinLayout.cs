/*
 * Describes one sign-in template folder for the editor's layout list. The constructor starts from
 * defaults, then scans every file in the folder. Each .xml file may supply a description and a
 * tooltip suffix, and each .jpg becomes the preview image, so later files override earlier ones.
 */
namespace mainAppWindow
    {
    using helpers_extensions;
    using System.Xml.Linq;

    public class signinLayout
      {
      private string nameProp;
      private string imgPathProp;
      private string descriptionProp;
      private string toolTipProp;


      public signinLayout(string dirName, string templateDirPath)
          {
          this.name = dirName;
          this.toolTipStr = dirName;
          // These fallbacks are kept when the folder has no matching .xml or .jpg file.
          this.imagePath = @"/mainAppWindow;component/images/NoImage.png";
          this.description = @"Template has no Description - Please add one";
          

          // Get all file paths
          var files = fileDirIO.getAllFullPathFilenames(System.IO.Path.Combine(templateDirPath, dirName), @"*.*");
          foreach (string item in files)
            {
            // get file
            System.IO.FileInfo fi = new System.IO.FileInfo(item);
            // The extension is compared exactly, so files ending in .XML or .jpeg are skipped.
            switch (fi.Extension)
              {
              case ".xml" :

                XElement el = logger.loadXML(item);
                if (el.Element("desc") != null)
                  {
                  description = (string)el.Element("desc");
                  }
                if (el.Element("tip") != null)
                  {
                  // Example: folder "Blue" with tip "Dark" gives "Blue - Dark", and every further
                  // .xml with a tip appends another suffix.
                  toolTipStr = toolTipStr + " - " + (string)el.Element("tip");
                  }
                break;
              case ".jpg":
                imagePath = item;
                break;

              }
            }
          }

      /// <summary>
      /// Attribute.
      /// </summary>
      public string name
          {
          get
              {
              // This holds the folder name, which the editor matches against qsBox.newCardLayout
              // and uses to build the requirements file path.
              return this.nameProp;
              }
          set
              {
              this.nameProp = value;
              }
          }



      /// <summary>
      /// Value.
      /// </summary>
      public string imagePath
          {
          get
              {
              return this.imgPathProp;
              }
          set
              {
              this.imgPathProp = value;
              }
          }

      /// <summary>
      /// Attribute.
      /// </summary>
      public string description
          {
          get
              {
              return this.descriptionProp;
              }
          set
              {
              this.descriptionProp = value;
              }
          }

      /// <summary>
      /// Attribute.
      /// </summary>
      public string toolTipStr
          {
          get
              {
              return this.toolTipProp;
              }
          set
              {
              this.toolTipProp = value;
              }
          }

      }
    }
