/*
 * Combo box item that shows its text through ToString and carries an integer m_ID; constructors
 * default the text to empty and the ID to zero.
 */
namespace ValbeRa
{
  public class ComboBoxGPItem
  {
    private string _str;
    private int _ID;

    public ComboBoxGPItem()
    {
      _str = "";
      _ID = 0;
    }

    public ComboBoxGPItem(string str)
    {
      _str = str;
      _ID = 0;
    }

    public ComboBoxGPItem(string str, int ID)
    {
      _str = str;
      _ID = ID;
    }

    public override string ToString()
    {
      return _str;
    }

    public int m_ID
    {
      get { return _ID; }
      set { _ID = value; }
    }


  }

}
