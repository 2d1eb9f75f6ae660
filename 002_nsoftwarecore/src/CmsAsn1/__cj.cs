/*
 * Declares progress, error and per-part header callbacks, with header values as raw bytes.
 */
using System;
namespace CmsAsn1{  public interface IProgressEvents  {
	void FireProgress(int percentDone);
	void FireError(int errorCode, String description);
	void FireHeader(int partIndex, String field, byte[] value);
} }
