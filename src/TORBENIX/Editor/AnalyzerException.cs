using System;

namespace TORBENIX.Editor
{
  public class AnalyzerException : Exception
  {
	 //   The reason why the analysis failed.
	  public enum EReason
	  {
		  /// <summary>
		  /// NoTS is the default value.
		  /// </summary>
		  NoTS = 0,		//  TS file not accessible
		  WebServiceError,
		  CertificationError,
		  EncryptedRecording
	  };
	  private EReason _Reason;
	  // constructors
	  public AnalyzerException(EReason reason)
	  {
	  }

	  // properties
	  public EReason Reason
	  {
		// Always reports NoTS; the reason passed to the constructor is not kept.
		get { return EReason.NoTS; }

		set { }
	  }
	}
}
