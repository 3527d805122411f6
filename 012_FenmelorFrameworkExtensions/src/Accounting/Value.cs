namespace Fenmelor.FrameworkExtensions.Accounting
{
	/// <summary>An accounting value: an amount in a unit, with a text telling where it comes from.</summary>
	public interface IValue
	{
		decimal Amount { get; }
		IValueUnit Unit { get; }
		string Description { get; }
	}

	/// <summary>The unit an accounting value is counted in.</summary>
	public interface IValueUnit
	{
		string Name { get; }
	}

	public sealed class ValueUnit : IValueUnit
	{
		/// <summary>A plain number (factors, ratios).</summary>
		public static readonly ValueUnit One = new ValueUnit("1");

		/// <summary>Periods per week.</summary>
		public static readonly ValueUnit UnitsPerWeek = new ValueUnit("units/week");

		public ValueUnit(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public override string ToString() => Name;
	}

	public sealed class Value : IValue
	{
		private Value(decimal amount, IValueUnit unit, string description)
		{
			Amount = amount;
			Unit = unit;
			Description = description;
		}

		public decimal Amount { get; }
		public IValueUnit Unit { get; }
		public string Description { get; }

		public static IValue Zero(IValueUnit unit) => new Value(0m, unit, "");

		public static IValue Fixed(decimal amount, IValueUnit unit, string description) => new Value(amount, unit, description);

		public override string ToString() => $"{Amount} {Unit}";
	}

	/// <summary>How a lesson's value is computed from its factor.</summary>
	public enum ValueOperator
	{
		NotSet,
		Ratio,
		Multiplier
	}

	/// <summary>A value was asked for in a unit other than the one values are counted in.</summary>
	public sealed class InvalidUnitException : System.Exception
	{
		public InvalidUnitException() : base("Values are not counted in this unit.")
		{
		}
	}
}
