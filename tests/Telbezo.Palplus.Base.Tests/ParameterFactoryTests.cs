/*
 * xUnit tests of ParameterFactory<T>.Create: the description takes over the factory's settings,
 * the display name falls back to the name, a missing name or unit or an unsupported value type
 * throws, and Vector and Cuboid values are converted into the factory's unit.
 */
using System;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class ParameterFactoryTests
	{
		/// <summary>
		/// Pool instances, so Assert.Same can compare units by identity.
		/// </summary>
		private static readonly Unit Metre = UnitPool.GetUnit("m");
		private static readonly Unit Millimetre = UnitPool.GetUnit("mm");

		/// <summary>
		/// Built anew on each call so a test that changes it leaves the others alone; DisplayName
		/// and Attributes stay unset.
		/// </summary>
		private static ParameterFactory<double> SpeedFactory()
		{
			return new ParameterFactory<double>
			{
				Name = "speed",
				Direction = ParameterDirection.Out,
				AccessLevel = AccessLevels.ServiceTechnician,
				Visibility = VisibilityLevels.Internal,
				MinValue = 1,
				MaxValue = 9,
				DefaultValue = 5,
				IncrementValue = 0.5,
				Unit = Metre,
				Enumeration = new Enumeration<double>(new[] { 1.0, 5.0, 9.0 }),
				HasBounds = true,
				HasDefault = true,
				Sort = 3,
			};
		}

		/// <summary>
		/// Checks that the value is in mm with one unit for all components; 9 decimals absorb
		/// rounding from the factor, as in 0.1 m / 0.001 = 100 mm.
		/// </summary>
		private static void AssertVector(double x, double y, double z, Vector actual)
		{
			Assert.Same(Millimetre, actual.Unit);
			Assert.False(actual.IsPromiscuous);
			Assert.Equal(x, actual.X, 9);
			Assert.Equal(y, actual.Y, 9);
			Assert.Equal(z, actual.Z, 9);
		}

		[Fact]
		public void CreateTakesTheFactoryValues()
		{
			ParameterFactory<double> factory = SpeedFactory();
			IParameterDescription<double> description = factory.Create();

			Assert.Equal("speed", description.Name);
			// DisplayName was left unset, so it falls back to the name.
			Assert.Equal("speed", description.DisplayName);
			Assert.Equal(typeof(double), description.ValueType);
			Assert.Equal(ParameterDirection.Out, description.Direction);
			Assert.Equal(AccessLevels.ServiceTechnician, description.AccessLevel);
			Assert.Equal(VisibilityLevels.Internal, description.Visibility);
			Assert.Equal(new[] { 1.0, 9, 5, 0.5 }, new[] { description.MinValue, description.MaxValue, description.DefaultValue, description.IncrementValue });
			Assert.Same(Metre, description.Unit);
			Assert.Same(factory.Enumeration, description.Enumeration);
			Assert.True(description.HasBounds && description.HasDefault);
			Assert.Equal(3, description.Sort);
		}

		[Fact]
		public void NameOverloadsAndDisplayNameFallback()
		{
			ParameterFactory<double> factory = SpeedFactory();
			factory.DisplayName = "Speed";

			Assert.Equal("Speed", factory.Create().DisplayName);
			// Passing a name overrides Name but keeps the factory's DisplayName.
			Assert.Equal("Speed", factory.Create("rate").DisplayName);
			Assert.Equal("rate", factory.Create("rate").Name);
			Assert.Equal("Rate", factory.Create("rate", "Rate").DisplayName);
			// An empty display name falls back to the name passed, rate, not to the factory's
			// Speed.
			Assert.Equal("rate", factory.Create("rate", "", ParameterAttributes.None).DisplayName);
		}

		[Fact]
		public void MissingNameOrUnitOrUnsupportedTypeThrows()
		{
			Assert.Throws<InvalidOperationException>(() => new ParameterFactory<double> { Unit = Metre }.Create());
			Assert.Throws<InvalidOperationException>(() => SpeedFactory().Create(""));
			Assert.Throws<InvalidOperationException>(() => SpeedFactory().Create(null, "Speed"));
			Assert.Throws<InvalidOperationException>(() => SpeedFactory().Create("", "Speed", ParameterAttributes.None));
			// A missing unit throws ArgumentNullException, while a missing name throws
			// InvalidOperationException; long is rejected even with the dimensionless unit.
			Assert.Throws<ArgumentNullException>(() => new ParameterFactory<double> { Name = "speed" }.Create());
			Assert.Throws<ArgumentException>(() => new ParameterFactory<long> { Name = "count", Unit = UnitPool.GetUnit("") }.Create());
		}

		[Fact]
		public void VectorValuesAreBroughtIntoTheUnit()
		{
			var factory = new ParameterFactory<Vector>
			{
				Name = "position",
				Unit = Millimetre,
				MinValue = new Vector(0, 0, 0, Metre),
				MaxValue = new Vector(0.5, 0.25, 0.125, Metre),
				DefaultValue = new Vector(0.1, 0.2, 0, Metre, Metre, UnitPool.GetUnit("s")),
				IncrementValue = new Vector(1, 1, 1, Millimetre),
			};

			IParameterDescription<Vector> description = factory.Create();

			AssertVector(0, 0, 0, description.MinValue);
			// 0.5, 0.25 and 0.125 m divided by the mm factor 0.001 give 500, 250 and 125.
			AssertVector(500, 250, 125, description.MaxValue);
			// A zero component of another dimension is tolerated.
			AssertVector(100, 200, 0, description.DefaultValue);
			// Already in mm, so the same instance is expected back.
			Assert.Same(factory.IncrementValue, description.IncrementValue);

			// Z is now 2 s, which cannot become mm, whereas a zero s component was accepted.
			factory.DefaultValue = new Vector(0.1, 0.2, 2, Metre, Metre, UnitPool.GetUnit("s"));
			Assert.Throws<UnitException>(() => factory.Create());
		}

		[Fact]
		public void CuboidOriginAndExtentsAreBroughtIntoTheUnit()
		{
			var cuboid = new Cuboid(new Vector(0.01, 0.02, 0.03, Metre), new Vector(0.1, 0.2, 0.3, Metre));
			var factory = new ParameterFactory<Cuboid>
			{
				Name = "box",
				Unit = Millimetre,
				MinValue = cuboid,
				MaxValue = cuboid,
				DefaultValue = cuboid,
				IncrementValue = cuboid,
			};

			// All four values hold one cuboid, so checking MaxValue suffices; 0.01 m becomes 10 mm
			// and 0.1 m becomes 100 mm.
			Cuboid converted = factory.Create().MaxValue;

			AssertVector(10, 20, 30, converted.Origin);
			AssertVector(100, 200, 300, converted.Extents);
		}
	}
}
