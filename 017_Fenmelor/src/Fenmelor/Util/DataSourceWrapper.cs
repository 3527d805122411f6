using System;
using System.Runtime.ExceptionServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
  public unsafe partial class DataSourceWrapper : INativeWrapper, IDisposable
  {
  	public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }


    private NativeUnit* m_pObject;                  // The wrapper's object used by the wrapper.
    private int  m_bAutoDelete;                     // TRUE if the wrapper should delete the wrapped C++ object when our delete operator is called.
    private int  m_datenArt; // Um später zu prüfen, ob es das Objekt in dieser DatenArt noch gibt.
    // Guid der DataSource zu welcher man das Object hinzufügt.
    private Guid m_dataSourceGuid; 
    

    public DataSourceWrapper(NativeUnit* pObject, int bAutoDelete, int DatenArt)
    {
      m_pObject = pObject;
      m_bAutoDelete = bAutoDelete;
      m_datenArt = DatenArt;
      // DatenArt 999 holds library data that IsValid always accepts, so no source guid is recorded
      // for it.
      if(m_datenArt != 999)
      {
        IDataSourceToken tok = CEnvironmentService.GetDataSourceToken(m_datenArt);        
        // Without a token the guid is left unset, and IsValid compares against whatever was
        // captured here.
        if(tok != null)
        {
          m_dataSourceGuid = tok.Guid;
        }
      }

    }


    ~DataSourceWrapper()
    {
      if (m_bAutoDelete != 0)
      {
        DeleteObject();
      }
    }


    public virtual IntPtr GetNativeAddress()
    {
      return new IntPtr(m_pObject);
    }

    /// <summary>
    /// Bestimmt ob alle Komponenten dieser Instanz noch gültig sind, oder die Gültigkeit einiger Komponenten abgelaufen und deshalb ein Neuladen nötig ist.    
    /// </summary>
    public virtual bool IsValid()
    {
      // Falls es das Objekt nicht gibt (da nie geladen, etc..), also undefinierter Wert, welcher auch false entsprechen kann
      if (null == m_pObject)
      {
        return false;
      }
      // In der Datenart 999 werden nur (Libary-)Daten gehalten, welche bei einer Reinit sowieso nicht mehr aktualisiert werden müssen.
      // Bei den übrigen Datenarten, wird geprüft, ob die ursprüngliche DataSource noch die Gleiche ist.
      if (m_datenArt == 999)
      {
        return true;
      }

      IDataSourceToken tok = CEnvironmentService.GetDataSourceToken(m_datenArt);
      // The wrapper stays valid only while its DatenArt still has an active token with the same
      // guid as at construction, so a reloaded source makes it invalid.
      if(tok == null // Token nicht mehr valide
        || tok.Active == false // Artschema existiert nicht mehr
        || !tok.Guid.Equals(m_dataSourceGuid) // Ungleiche DataSource
       )
      {
        return false;
      }
      

      return true;
    }


    public override bool Equals(object obj)
    {
      INativeWrapper other = obj as INativeWrapper;

      if (null != other)
      {
        // Identity is the native address alone; AutoDelete and DatenArt are ignored.
        return (m_pObject == other.GetNativeAddress().ToPointer());
      }

      return false;
    }


    public override int GetHashCode()
    {
      // Hashes the same address Equals compares, so equal wrappers hash alike.
      return GetNativeAddress().GetHashCode();
    }


    public NativeUnit* NativeObject
    {
      get
      {
        return m_pObject;
      }
      set
      {
        // Changing the pointer changes equality and hash, so don't do it while the wrapper is in a
        // hashed collection.
        m_pObject = value;
      }
    }


    public int AutoDelete
    {
      get
      {
        return m_bAutoDelete;
      }
      set
      {
        m_bAutoDelete = value;
      }
    }


    /// <summary>
    /// Die DatenArt der Resource (Wird zwar nie gebraucht hier, aber ist in anderen Wrappern wichtig)
    /// </summary>
    protected int DatenArt
    {
      get
      {
        return m_datenArt;
      }
    }


    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool A_0)
    {
      if (A_0)
      {
        if (m_bAutoDelete != 0)
        {
          DeleteObject();
        }
      }
      else
      {
        if (m_bAutoDelete != 0)
        {
          DeleteObject();
        }
      }
    }


    public void Dispose()
    {
      Dispose(true);
      // Keeps the finalizer from calling DeleteObject a second time.
      GC.SuppressFinalize(this);
    }

  }
}
