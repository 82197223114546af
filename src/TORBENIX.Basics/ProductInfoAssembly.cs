using System;
using System.Reflection;

namespace TORBENIX.Basics
{
  /// <summary>
  /// The product and company as the build writes them into this assembly.
  /// </summary>
  public partial class ProductInfo
  {
    public static string AssemblyProduct
    {
      get
      {
        return ((AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(ProductInfo).Assembly, typeof(AssemblyProductAttribute))).Product;
      }
    }

    public static string AssemblyCompany
    {
      get
      {
        return ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(typeof(ProductInfo).Assembly, typeof(AssemblyCompanyAttribute))).Company;
      }
    }
  }
}
