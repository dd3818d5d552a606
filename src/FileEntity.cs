/*
 * Field-only record for one version-list entry. The update check compares its check, md5, module
 * and size.
 */
using UnityEngine;

public class FileEntity
{
	public string fileName;
	public string filePath;
	public string savePath;
	public string fileUrl;
	public WWW www;
	public long size;
	public string error;
	public string md5;
	public int module;
	public string check;
	public uint startPos;
	public uint endPos;
}
