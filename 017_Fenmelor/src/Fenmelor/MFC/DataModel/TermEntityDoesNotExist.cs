/*
 * Stands for a term entity that does not exist: one shared object built with a zero handle,
 * returned by Instance and by its own DoesNotExist property. Reading any other member of it fires
 * an assertion and yields a default value, so callers are expected to compare against Instance
 * rather than use it.
 */
using System;
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
  unsafe public class TermEntityDoesNotExist : ObjectWrapperBase, ITermEntity
  {
    #region Constructors
    /// <summary>
    /// The constructor is protected, so objects are made through Instance or a subclass.
    /// </summary>
    protected TermEntityDoesNotExist() : base(0)
    {
    }
    #endregion Constructors

    #region Instance variables
    protected static TermEntityDoesNotExist s_instance = null;
    #endregion Instance variables

    #region T3BaseNative overrides
    public override int Id
    {
      get
      {
        NetUtils.Assert(false, "This is the DoesNotExist instance.");
        return 0;
      }
    }
    #endregion

    #region ITermEntity implementation
    public static ITermEntity Instance
    {
      get
      {
        // Created lazily on first access and reused after that.
        if (s_instance == null)
        {
          s_instance = new TermEntityDoesNotExist();
        }
        return s_instance;
      }
    }

    virtual public ITerm Term
    {
      get
      {
        NetUtils.Assert(false, "This is the DoesNotExist instance.");
        return null;
      }
    }

    virtual public bool Deleted
    {
      get
      {
        NetUtils.Assert(false, "This is the DoesNotExist instance.");
        // Reports true, so code that runs on past the assertion treats this entity as deleted.
        return true;
      }
    }

    virtual public IEnumerable<ITerm> TermsWithSpecificVersions
    {
      get
      {
        NetUtils.Assert(false, "This is the DoesNotExist instance.");
        return null;
      }
    }

    virtual public ITermEntity DoesNotExist
    {
      get
      {
        // Returns the same shared object, so any entity's DoesNotExist can be compared by
        // reference to this one.
        return Instance;
      }
    }

    virtual public ITermEntity GetTermVersion(ITerm term)
    {
      NetUtils.Assert(false, "This is the DoesNotExist instance.");
      return null;
    }

    virtual public void SetAllVersions(string propertyName, Object value)
    {
      NetUtils.Assert(false, "This is the DoesNotExist instance.");
    }
    #endregion ITermEntity implementation
  }
}
