/*
 * Names the bundled sample data sets that can be opened.
 */
namespace Fenmelor.Model.Xml
{

  public enum SampleFile
  {
    Demo = 0,
    KursDemo = 1
  }
}
