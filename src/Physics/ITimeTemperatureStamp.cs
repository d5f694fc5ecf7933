/*
 * Pairs a DateTime with an array of temperature readings.
 */
using System;

namespace Agilent.Physics
{
	
	public interface ITimeTemperatureStamp
	{
		DateTime Time{get;set;}
		double[] Temperature{get;set;}
	}
}
