namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// A value in a unit.
	/// </summary>
	public sealed class Quantity
	{
		private readonly double value;
		private readonly Unit unit;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="value">The value, in <paramref name="unit"/>.</param>
		/// <param name="unit">The unit of the value.</param>
		public Quantity(double value, Unit unit)
		{
			this.value = value;
			this.unit = unit;
		}

		/// <summary>
		/// The value, in <see cref="Unit"/>.
		/// </summary>
		public double Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// The unit of the value.
		/// </summary>
		public Unit Unit
		{
			get { return this.unit; }
		}

		/// <summary>
		/// The value in the SI unit. A value without unit is taken as dimensionless.
		/// </summary>
		public double ValueSI
		{
			get { return this.unit != null ? this.value * this.unit.Factor : this.value; }
		}

		/// <summary>
		/// True if the value is zero.
		/// </summary>
		public bool IsZero()
		{
			return this.value == 0.0d;
		}
	}
}
