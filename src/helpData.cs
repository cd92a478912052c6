/*
 * Serializable container holding an ordered list of paragraph entries.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;

[Serializable]
public class helpData
{
    public List<paragraph> array;
}
