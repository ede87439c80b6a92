using System;

namespace EVRALIX
{
    // The units themselves: each converts to the base unit of its kind (the first line of its
    // group) by value * scale + offset. Ids are stored in settings files: they stay as they are.

    #region UnitLength
    [Serializable] public class UnitLengthMeter : UnitLength { public UnitLengthMeter() : base(1001, "Meters", "m", 1, 0) { } }
    [Serializable] public class UnitLengthFoot : UnitLength { public UnitLengthFoot() : base(1002, "Feet", "ft", 0.3048, 0) { } }
    [Serializable] public class UnitLengthInch : UnitLength { public UnitLengthInch() : base(1003, "Inches", "in", 0.0254, 0) { } }
    [Serializable] public class UnitLengthMillimeter : UnitLength { public UnitLengthMillimeter() : base(1004, "Millimeters", "mm", 0.001, 0) { } }
    [Serializable] public class UnitLengthCentimeter : UnitLength { public UnitLengthCentimeter() : base(1005, "Centimeters", "cm", 0.01, 0) { } }
    [Serializable] public class UnitLengthMicrometer : UnitLength { public UnitLengthMicrometer() : base(1006, "Micrometers", "µm", 1e-06, 0) { } }
    [Serializable] public class UnitLengthMile : UnitLength { public UnitLengthMile() : base(1007, "Miles", "mi", 1609.344, 0) { } }
    [Serializable] public class UnitLengthYard : UnitLength { public UnitLengthYard() : base(1008, "Yards", "yd", 0.9144, 0) { } }
    [Serializable] public class UnitVolumeCubicMeterPerSquareMeter : UnitLength { public UnitVolumeCubicMeterPerSquareMeter() : base(1009, "Cubic Meters per Square Meter", "m3/m2", 1, 0) { } }
    #endregion

    #region UnitArea
    [Serializable] public class UnitAreaSqMeter : UnitArea { public UnitAreaSqMeter() : base(2001, "Square Meters", "m2", 1, 0) { } }
    [Serializable] public class UnitAreaSqFoot : UnitArea { public UnitAreaSqFoot() : base(2002, "Square Feet", "ft2", 0.09290304, 0) { } }
    [Serializable] public class UnitAreaSqKilometer : UnitArea { public UnitAreaSqKilometer() : base(2003, "Square Kilometers", "km2", 1000000, 0) { } }
    [Serializable] public class UnitAreaAcre : UnitArea { public UnitAreaAcre() : base(2004, "Acres", "acre", 4046.8564224, 0) { } }
    #endregion

    #region UnitVolume
    [Serializable] public class UnitVolumeCubicMeter : UnitVolume { public UnitVolumeCubicMeter() : base(3001, "Cubic Meters", "m3", 1, 0) { } }
    [Serializable] public class UnitVolumeCubicFoot : UnitVolume { public UnitVolumeCubicFoot() : base(3002, "Cubic Feet", "ft3", 0.028316846592000004, 0) { } }
    [Serializable] public class UnitVolumeGallon : UnitVolume { public UnitVolumeGallon() : base(3003, "Gallons", "gal", 0.0037854117839999997, 0) { } }
    [Serializable] public class UnitVolumeMillionCubicMeter : UnitVolume { public UnitVolumeMillionCubicMeter() : base(3004, "Million Cubic Meters", "Mm3", 1000000, 0) { } }
    #endregion

    #region UnitTime
    [Serializable] public class UnitTimeSecond : UnitTime { public UnitTimeSecond() : base(4001, "Seconds", "s", 1, 0) { } }
    [Serializable] public class UnitTimeDay : UnitTime { public UnitTimeDay() : base(4002, "Days", "day", 86400, 0) { } }
    #endregion

    #region UnitSpeed
    [Serializable] public class UnitSpeedMeterPerSecond : UnitSpeed { public UnitSpeedMeterPerSecond() : base(5001, "Meters per Second", "m/s", 1, 0) { } }
    [Serializable] public class UnitSpeedFootPerSecond : UnitSpeed { public UnitSpeedFootPerSecond() : base(5002, "Feet per Second", "ft/s", 0.3048, 0) { } }
    [Serializable] public class UnitSpeedInchPerSecond : UnitSpeed { public UnitSpeedInchPerSecond() : base(5003, "Inches per Second", "in/s", 0.0254, 0) { } }
    [Serializable] public class UnitSpeedMilimeterPerSecond : UnitSpeed { public UnitSpeedMilimeterPerSecond() : base(5004, "Millimeters per Second", "mm/s", 0.001, 0) { } }
    [Serializable] public class UnitSpeedKilometerPerHour : UnitSpeed { public UnitSpeedKilometerPerHour() : base(5005, "Kilometers per Hour", "km/h", 0.2777777777777778, 0) { } }
    [Serializable] public class UnitSpeedMilePerHour : UnitSpeed { public UnitSpeedMilePerHour() : base(5006, "Miles per Hour", "mph", 0.44704, 0) { } }
    [Serializable] public class UnitSpeedKnot : UnitSpeed { public UnitSpeedKnot() : base(5007, "Knots", "knot", 0.5144444444444445, 0) { } }
    [Serializable] public class UnitSpeedMillimeterPerHour : UnitSpeed { public UnitSpeedMillimeterPerHour() : base(5008, "Millimeters per Hour", "mm/h", 2.7777777777777776e-07, 0) { } }
    [Serializable] public class UnitSpeedMeterPerDay : UnitSpeed { public UnitSpeedMeterPerDay() : base(5009, "Meters per Day", "m/d", 1.1574074074074073e-05, 0) { } }
    [Serializable] public class UnitSpeedCentimeterPerDay : UnitSpeed { public UnitSpeedCentimeterPerDay() : base(5010, "Centimeters per Day", "cm/d", 1.1574074074074074e-07, 0) { } }
    [Serializable] public class UnitSpeedMillimeterPerDay : UnitSpeed { public UnitSpeedMillimeterPerDay() : base(5011, "Millimeters per Day", "mm/d", 1.1574074074074074e-08, 0) { } }
    [Serializable] public class UnitSpeedInchPerDay : UnitSpeed { public UnitSpeedInchPerDay() : base(5012, "Inches per Day", "in/d", 2.939814814814815e-07, 0) { } }
    [Serializable] public class UnitSpeedMeterPerYear : UnitSpeed { public UnitSpeedMeterPerYear() : base(5013, "Meters per Year", "m/yr", 3.168808781402895e-08, 0) { } }
    [Serializable] public class UnitSpeedMillimeterPerYear : UnitSpeed { public UnitSpeedMillimeterPerYear() : base(5014, "Millimeters per Year", "mm/yr", 3.168808781402895e-11, 0) { } }
    #endregion

    #region UnitFlow
    [Serializable] public class UnitFlowCubicMeterPerSecond : UnitFlow { public UnitFlowCubicMeterPerSecond() : base(6001, "Cubic Meters per Second", "m3/s", 1, 0) { } }
    [Serializable] public class UnitFlowCubicMeterPerHour : UnitFlow { public UnitFlowCubicMeterPerHour() : base(6002, "Cubic Meters per Hour", "m3/h", 0.0002777777777777778, 0) { } }
    [Serializable] public class UnitFlowCubicMeterPerDay : UnitFlow { public UnitFlowCubicMeterPerDay() : base(6003, "Cubic Meters per Day", "m3/d", 1.1574074074074073e-05, 0) { } }
    [Serializable] public class UnitFlowCubicMeterPerYear : UnitFlow { public UnitFlowCubicMeterPerYear() : base(6004, "Cubic Meters per Year", "m3/yr", 3.168808781402895e-08, 0) { } }
    [Serializable] public class UnitFlowMillionCubicMeterPerYear : UnitFlow { public UnitFlowMillionCubicMeterPerYear() : base(6005, "Million Cubic Meters per Year", "Mm3/yr", 0.03168808781402895, 0) { } }
    [Serializable] public class UnitFlowLiterPerSecond : UnitFlow { public UnitFlowLiterPerSecond() : base(6006, "Liters per Second", "L/s", 0.001, 0) { } }
    [Serializable] public class UnitFlowGallonPerMinute : UnitFlow { public UnitFlowGallonPerMinute() : base(6007, "Gallons per Minute", "gpm", 6.309019639999999e-05, 0) { } }
    [Serializable] public class UnitFlowMegagallonPerDay : UnitFlow { public UnitFlowMegagallonPerDay() : base(6008, "Million Gallons per Day", "MGD", 0.04381263638888889, 0) { } }
    [Serializable] public class UnitFlowCubicFootPerSecond : UnitFlow { public UnitFlowCubicFootPerSecond() : base(6009, "Cubic Feet per Second", "cfs", 0.028316846592000004, 0) { } }
    [Serializable] public class UnitFlowDaySecondFoot : UnitFlow { public UnitFlowDaySecondFoot() : base(6010, "Day Second Feet", "dsf", 2446.5755455488, 0) { } }
    #endregion

    #region UnitMassFlux
    [Serializable] public class UnitMassFluxKgPerSec : UnitMassFlux { public UnitMassFluxKgPerSec() : base(7001, "Kilograms per Second", "kg/s", 1, 0) { } }
    [Serializable] public class UnitMassFluxGramPerSec : UnitMassFlux { public UnitMassFluxGramPerSec() : base(7002, "Grams per Second", "g/s", 0.001, 0) { } }
    [Serializable] public class UnitMassFluxMicrogramPerSec : UnitMassFlux { public UnitMassFluxMicrogramPerSec() : base(7003, "Micrograms per Second", "µg/s", 1e-09, 0) { } }
    [Serializable] public class UnitMassFluxTonePerSec : UnitMassFlux { public UnitMassFluxTonePerSec() : base(7004, "Tonnes per Second", "t/s", 1000, 0) { } }
    #endregion

    #region UnitFlux
    [Serializable] public class UnitFluxGramPerSqMeterPerDay : UnitFlux { public UnitFluxGramPerSqMeterPerDay() : base(8001, "Grams per Square Meter per Day", "g/m2/d", 1.1574074074074074e-08, 0) { } }
    [Serializable] public class UnitFluxGramPerSqCentimeterPerSec : UnitFlux { public UnitFluxGramPerSqCentimeterPerSec() : base(8002, "Grams per Square Centimeter per Second", "g/cm2/s", 10, 0) { } }
    [Serializable] public class UnitFluxMilligramPerSqCentimeter : UnitFlux { public UnitFluxMilligramPerSqCentimeter() : base(8003, "Milligrams per Square Centimeter per Second", "mg/cm2/s", 0.01, 0) { } }
    [Serializable] public class UnitFluxPoundPerSecondPerFoot : UnitFlux { public UnitFluxPoundPerSecondPerFoot() : base(8004, "Pounds per Second per Foot", "lb/s/ft", 1.4881639435695537, 0) { } }
    #endregion

    #region UnitEnergyFlux
    [Serializable] public class UnitFluxWattPerSqMeter : UnitEnergyFlux { public UnitFluxWattPerSqMeter() : base(8101, "Watts per Square Meter", "W/m2", 1, 0) { } }
    [Serializable] public class UnitFluxWattPerSqFoot : UnitEnergyFlux { public UnitFluxWattPerSqFoot() : base(8102, "Watts per Square Foot", "W/ft2", 10.763910416709722, 0) { } }
    #endregion

    #region UnitViscosity
    [Serializable] public class UnitViscositySqMeterPerSecond : UnitViscosity { public UnitViscositySqMeterPerSecond() : base(9001, "Square Meters per Second", "m2/s", 1, 0) { } }
    [Serializable] public class UnitSquareMeterPerSecond : UnitViscosity { public UnitSquareMeterPerSecond() : base(9002, "Square Meters per Second", "m2/s", 1, 0) { } }
    [Serializable] public class UnitSquareFootPerSecond : UnitViscosity { public UnitSquareFootPerSecond() : base(9003, "Square Feet per Second", "ft2/s", 0.09290304, 0) { } }
    #endregion

    #region UnitTemperature
    [Serializable] public class UnitTemperatureCelsius : UnitTemperature { public UnitTemperatureCelsius() : base(10001, "Degrees Celsius", "°C", 1, 0) { } }
    [Serializable] public class UnitTemperatureFahrenheit : UnitTemperature { public UnitTemperatureFahrenheit() : base(10002, "Degrees Fahrenheit", "°F", 5.0 / 9.0, -160.0 / 9.0) { } }
    #endregion

    #region UnitWeight
    [Serializable] public class UnitWeightGram : UnitWeight { public UnitWeightGram() : base(11001, "Grams", "g", 0.001, 0) { } }
    [Serializable] public class UnitWeightGramCarbon : UnitWeight { public UnitWeightGramCarbon() : base(11002, "Grams Carbon", "gC", 0.001, 0) { } }
    [Serializable] public class UnitWeightMilKilogram : UnitWeight { public UnitWeightMilKilogram() : base(11003, "Million Kilograms", "Mkg", 1000000, 0) { } }
    #endregion

    #region ArealDensity
    [Serializable] public class ArealDensityKilogramPerSqMeter : ArealDensity { public ArealDensityKilogramPerSqMeter() : base(12001, "Kilograms per Square Meter", "kg/m2", 1, 0) { } }
    [Serializable] public class ArealDensityGramPerSqMeter : ArealDensity { public ArealDensityGramPerSqMeter() : base(12002, "Grams per Square Meter", "g/m2", 0.001, 0) { } }
    [Serializable] public class ArealDensityMilligramPerSqMeter : ArealDensity { public ArealDensityMilligramPerSqMeter() : base(12003, "Milligrams per Square Meter", "mg/m2", 1e-06, 0) { } }
    [Serializable] public class GramCarbonPerSquareMeter : ArealDensity { public GramCarbonPerSquareMeter() : base(12004, "Grams Carbon per Square Meter", "gC/m2", 0.001, 0) { } }
    [Serializable] public class GramBiomassPerSquareMeter : ArealDensity { public GramBiomassPerSquareMeter() : base(12005, "Grams Biomass per Square Meter", "g/m2", 0.001, 0) { } }
    #endregion

    #region UnitDensity
    [Serializable] public class UnitDensityKilogramPerCubicMeter : UnitDensity { public UnitDensityKilogramPerCubicMeter() : base(13001, "Kilograms per Cubic Meter", "kg/m3", 1, 0) { } }
    [Serializable] public class UnitDensityGramPerCubicMeter : UnitDensity { public UnitDensityGramPerCubicMeter() : base(13002, "Grams per Cubic Meter", "g/m3", 0.001, 0) { } }
    [Serializable] public class UnitDensityMilligramPerLiter : UnitDensity { public UnitDensityMilligramPerLiter() : base(13003, "Milligrams per Liter", "mg/L", 0.001, 0) { } }
    [Serializable] public class UnitDensityMicrogramPerLiter : UnitDensity { public UnitDensityMicrogramPerLiter() : base(13004, "Micrograms per Liter", "µg/L", 1e-06, 0) { } }
    [Serializable] public class UnitDensityPoundPerCubicFoot : UnitDensity { public UnitDensityPoundPerCubicFoot() : base(13005, "Pounds per Cubic Foot", "lb/ft3", 16.018463373960138, 0) { } }
    [Serializable] public class UnitDensityMilligramPerKilogram : UnitDensity { public UnitDensityMilligramPerKilogram() : base(13006, "Milligrams per Kilogram", "mg/kg", 1e-06, 0) { } }
    [Serializable] public class UnitCarbonMilligramPerLiter : UnitDensity { public UnitCarbonMilligramPerLiter() : base(13007, "Milligrams Carbon per Liter", "mgC/L", 0.001, 0) { } }
    [Serializable] public class UnitMicrogramChlaPerLiter : UnitDensity { public UnitMicrogramChlaPerLiter() : base(13008, "Micrograms Chlorophyll-a per Liter", "µg Chla/L", 1e-06, 0) { } }
    #endregion

    #region UnitPressure
    [Serializable] public class UnitPressurePascal : UnitPressure { public UnitPressurePascal() : base(14001, "Pascals", "Pa", 1, 0) { } }
    [Serializable] public class UnitPressureNewtonPerSqMeter : UnitPressure { public UnitPressureNewtonPerSqMeter() : base(14002, "Newtons per Square Meter", "N/m2", 1, 0) { } }
    [Serializable] public class UnitPressureHectoPascal : UnitPressure { public UnitPressureHectoPascal() : base(14003, "Hectopascals", "hPa", 100, 0) { } }
    [Serializable] public class UnitPressureMillibar : UnitPressure { public UnitPressureMillibar() : base(14004, "Millibars", "mbar", 100, 0) { } }
    [Serializable] public class UnitPressureBar : UnitPressure { public UnitPressureBar() : base(14005, "Bars", "bar", 100000, 0) { } }
    [Serializable] public class UnitPressurePoundPerSqIn : UnitPressure { public UnitPressurePoundPerSqIn() : base(14006, "Pounds per Square Inch", "psi", 6894.757293168361, 0) { } }
    [Serializable] public class UnitPressureDynPerSqCm : UnitPressure { public UnitPressureDynPerSqCm() : base(14007, "Dynes per Square Centimeter", "dyn/cm2", 0.1, 0) { } }
    [Serializable] public class UnitPressureInchHg : UnitPressure { public UnitPressureInchHg() : base(14008, "Inches of Mercury", "inHg", 3386.3887786865234, 0) { } }
    [Serializable] public class UnitPressureMilliHg : UnitPressure { public UnitPressureMilliHg() : base(14009, "Millimeters of Mercury", "mmHg", 133.32239389419556, 0) { } }
    [Serializable] public class UnitPressureMilliMercury : UnitPressure { public UnitPressureMilliMercury() : base(14010, "Millimeters of Mercury", "mm Hg", 133.32239389419556, 0) { } }
    [Serializable] public class UnitPressureInchWater : UnitPressure { public UnitPressureInchWater() : base(14011, "Inches of Water", "inH2O", 249.0889072418213, 0) { } }
    #endregion

    #region UnitPower
    [Serializable] public class UnitPowerKiloJoulePerSec : UnitPower { public UnitPowerKiloJoulePerSec() : base(15001, "Kilojoules per Second", "kJ/s", 1000, 0) { } }
    #endregion

    #region UnitAngle
    [Serializable] public class UnitArcDegree : UnitAngle { public UnitArcDegree() : base(16001, "Degrees", "deg", 1, 0) { } }
    [Serializable] public class UnitArcMinute : UnitAngle { public UnitArcMinute() : base(16002, "Minutes of Arc", "arcmin", 0.016666666666666666, 0) { } }
    [Serializable] public class UnitArcSecond : UnitAngle { public UnitArcSecond() : base(16003, "Seconds of Arc", "arcsec", 0.0002777777777777778, 0) { } }
    [Serializable] public class UnitNauticalDegree : UnitAngle { public UnitNauticalDegree() : base(16004, "Nautical Degrees", "deg N", 1, 0) { } }
    #endregion

    #region UnitSalinity
    [Serializable] public class UnitSalinityPPT : UnitSalinity { public UnitSalinityPPT() : base(17001, "Parts per Thousand", "ppt", 1, 0) { } }
    #endregion

    #region UnitBacteria
    [Serializable] public class UnitMPNPer100ml : UnitBacteria { public UnitMPNPer100ml() : base(18001, "MPN per 100 Milliliters", "MPN/100mL", 1, 0) { } }
    #endregion

    #region UnitRadiation
    [Serializable] public class UnitRadiationWattPerSqMetter : UnitRadiation { public UnitRadiationWattPerSqMetter() : base(19001, "Watts per Square Meter", "W/m2", 1, 0) { } }
    #endregion

    #region UnitChlorophyll
    [Serializable] public class UnitMilligramChlaPerSquareMeter : UnitChlorophyll { public UnitMilligramChlaPerSquareMeter() : base(20001, "Milligrams Chlorophyll-a per Square Meter", "mg Chla/m2", 0.001, 0) { } }
    #endregion

    #region UnitDimensionless
    [Serializable] public class UnitFraction : UnitDimensionless { public UnitFraction() : base(99001, "Fraction", "-", 1, 0) { } }
    [Serializable] public class UnitPercent : UnitDimensionless { public UnitPercent() : base(99002, "Percent", "%", 0.01, 0) { } }
    [Serializable] public class UnitCountIndividuals : UnitDimensionless { public UnitCountIndividuals() : base(99003, "Individuals", "ind", 1, 0) { } }
    [Serializable] public class UnitPerDay : UnitDimensionless { public UnitPerDay() : base(99004, "per Day", "1/d", 1, 0) { } }
    [Serializable] public class UnitLightExtinctionCoeff : UnitDimensionless { public UnitLightExtinctionCoeff() : base(99005, "Light Extinction Coefficient", "1/m", 1, 0) { } }
    [Serializable] public class UnitPlantDensityPerSquareMeter : UnitDimensionless { public UnitPlantDensityPerSquareMeter() : base(99006, "Plants per Square Meter", "1/m2", 1, 0) { } }
    [Serializable] public class UnitStockingDensityPerCubicMeter : UnitDimensionless { public UnitStockingDensityPerCubicMeter() : base(99007, "Individuals per Cubic Meter", "ind/m3", 1, 0) { } }
    [Serializable] public class UnitFiltrationRate : UnitDimensionless { public UnitFiltrationRate() : base(99008, "Filtration Rate", "L/ind/h", 1, 0) { } }
    #endregion
}
