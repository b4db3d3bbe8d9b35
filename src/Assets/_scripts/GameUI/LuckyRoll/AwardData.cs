/*
 * Plain data for one award entry: a name, an int top value and max, min and mask floats.
 */
using System;

public class AwardData{
	public int top;
	public String name;
	public float max;
	public float min;
	public float mask;
}
