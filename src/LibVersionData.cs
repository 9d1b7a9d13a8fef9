/*
 * One library's id, path and md5, each read from or written to an XML attribute of that name.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System;

[Serializable]
public class LibVersionData
{
    [XmlAttribute("id")]
    public string idField;

    [XmlAttribute("path")]
    public string pathField;

    [XmlAttribute("md5")]
    public string md5Field;
}
