namespace Lantenia.Common.AttributeHelpers
{
  using System;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Linq.Expressions;
  using System.Reflection;

  /// <summary>
  /// Reads names and display texts of properties and enum members.
  /// </summary>
  public static class AttributeHelpers
  {
    /// <summary>
    /// Name of the property that the expression reads, e.g. p => p.StandId gives "StandId".
    /// </summary>
    public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
    {
      return GetProperty(expression).Name;
    }

    /// <summary>
    /// The property's DisplayName (or Display Name) attribute text, else the property name.
    /// </summary>
    public static string GetPropertyDisplayName<T>(Expression<Func<T, object>> expression)
    {
      MemberInfo property = GetProperty(expression);
      var displayName = property.GetCustomAttribute<DisplayNameAttribute>(true);
      if (displayName != null)
      {
        return displayName.DisplayName;
      }

      var display = property.GetCustomAttribute<DisplayAttribute>(true);
      return display != null && display.GetName() != null ? display.GetName() : property.Name;
    }

    /// <summary>
    /// The Display Name of an enum member, else the member name.
    /// </summary>
    public static string GetDisplayName(Enum value)
    {
      FieldInfo field = value.GetType().GetField(value.ToString());
      var display = field == null ? null : field.GetCustomAttribute<DisplayAttribute>(false);
      return display != null && display.GetName() != null ? display.GetName() : value.ToString();
    }

    private static MemberInfo GetProperty<T>(Expression<Func<T, object>> expression)
    {
      Expression body = expression.Body;
      // A value-type property is boxed to object, which wraps the member access in a Convert.
      var unary = body as UnaryExpression;
      if (unary != null)
      {
        body = unary.Operand;
      }

      var member = body as MemberExpression;
      if (member == null)
      {
        throw new ArgumentException("Expression does not read a property.", "expression");
      }

      return member.Member;
    }
  }
}
