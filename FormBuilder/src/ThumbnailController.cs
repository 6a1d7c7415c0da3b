/*
 * Declares the handler signature that receives thumbnail controller event arguments.
 */
using CoreWrapper;
using CoreWrapper.XmlSandBox;

namespace FormBuilder
{
   public delegate void ThumbnailControllerEventHandler(object sender, ThumbnailControllerEventArgs e);
   
}
