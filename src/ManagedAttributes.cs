/*
 * Groups attribute changes taken at one timestamp; each change pairs an attribute id with a double
 * amount.
 */
using System;
using System.Collections.Generic;

public class ManagedAttributes
{
	public DateTime timestamp;
	public List<ManagedAttributeChange> attributes = new List<ManagedAttributeChange>();	
}

public class ManagedAttributeChange
{
	public int attrid;
	public double change;
}
