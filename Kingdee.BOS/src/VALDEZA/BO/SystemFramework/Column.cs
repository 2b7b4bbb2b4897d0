/*
 * Holds the definition of one table column: name, data type, length, precision, scale, default
 * value, and the primary-key, multi-language and allow-null flags. All public constructors go
 * through Initial, which fills whatever the chosen overload leaves out with zeros, an empty
 * default and false flags. IsAllowNull keeps the false it starts with. The properties read and
 * write only private fields, and SetData copies the values stored in the data package into them.
 */
using System;

using Kingdee.BOS.SystemFramework;

namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
  #region Column
  [Serializable]
  public class Column : CoreObjectBase, IColumn
  {
    #region Constructor
    #region Serializable
    public Column(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context):base(info,context)
    {}
    #endregion

    /// <summary>
    /// Leaves Name null and uses String as the data type.
    /// </summary>
    public Column() : base()
    {
      Initial(null,KDDataType.String,0,0,0,"");
    }

    public Column(string name, KDDataType dataType) : base()
    {
      Initial(name,dataType,0,0,0,"");
    }

    public Column(string name, KDDataType dataType,int dataLength) : base()
    {
      Initial(name,dataType,dataLength,0,0,"");
    }

    /// <summary>
    /// For numeric types: Column("x", type, 18, 2) gives precision 18 and scale 2, with DataLength
    /// 0.
    /// </summary>
    public Column(string name, KDDataType dataType,byte precision,byte scale) : base()
    {
      Initial(name,dataType,0,precision,scale,"");
    }

    public Column(string name, KDDataType dataType, int dataLength, byte precision, byte scale, string defaultValue)
      : base()
    {
      Initial(name, dataType, dataLength, precision, scale, defaultValue);
    }

    /// <summary>
    /// Setting values through the properties here does not touch the data package created by the
    /// base constructor.
    /// </summary>
    private void Initial(string name, KDDataType dataType,int dataLength, byte precision, byte scale, string defaultValue)
    {
      Name = name;
      DataType = dataType;
      DataLength = dataLength;
      Precision = precision;
      Scale = scale;
      DefaultValue = defaultValue;
      IsPrimaryKey = false;
      IsMultiLang = false;
    }

    #endregion

    #region private members
    private string m_Name = null;
    private KDDataType m_DataType;
    private int m_DataLength;
    private byte m_Precision;
    private byte m_Scale;
    private string m_DefaultValue = null;
    private bool m_IsPrimaryKey;
    private bool m_IsMultiLang;
    private bool m_IsAllowNull;
    #endregion
    #region Imp Column interface

    public string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }

    public KDDataType DataType
    {
      get { return m_DataType; }
      set { m_DataType = value; }
    }

    public int DataLength
    {
      get { return m_DataLength; }
      set { m_DataLength = value; }
    }

    public byte Precision
    {
      get { return m_Precision; }
      set { m_Precision = value; }
    }

    public byte Scale
    {
      get { return m_Scale; }
      set { m_Scale = value; }
    }

    public string DefaultValue
    {
      get { return m_DefaultValue; }
      set { m_DefaultValue = value; }
    }

    public bool IsPrimaryKey
    {
      get { return m_IsPrimaryKey; }
      set { m_IsPrimaryKey = value; }
    }

    public bool IsMultiLang
    {
      get { return m_IsMultiLang; }
      set { m_IsMultiLang = value; }
    }

    public bool IsAllowNull
    {
      get { return m_IsAllowNull; }
      set { m_IsAllowNull = value; }
    }

    #endregion

    /// <summary>
    /// Each key must hold a value of exactly the cast type, because a missing or differently boxed
    /// value makes the unboxing cast throw; for example, a DataLength stored as a long cannot be
    /// read as int.
    /// </summary>
    public void SetData(DataPackage data)
    {
      this.m_Name = (string)GetProperty("Name", typeof(string));
      this.m_DataType = (KDDataType)GetProperty("DataType", typeof(KDDataType));
      this.m_DataLength = (int)GetProperty("DataLength", typeof(int));
      this.m_Precision = (byte)GetProperty("Precision", typeof(byte));
      this.m_Scale = (byte)GetProperty("Scale", typeof(byte));
      this.m_DefaultValue = (string)GetProperty("DefaultValue", typeof(string));
      this.m_IsPrimaryKey = (bool)GetProperty("IsPrimaryKey", typeof(bool));
      this.m_IsMultiLang = (bool)GetProperty("IsMultiLang", typeof(bool));
      this.m_IsAllowNull = (bool)GetProperty("IsAllowNull", typeof(bool));
    }
  }
  #endregion
}
