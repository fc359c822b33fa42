/*
 * Defines the rating exceptions and the text they carry. Each concrete class passes its error_code
 * to base_exception, then calls set_description with a text, stores a msg, or both. The
 * calculation_with_msg and management_with_msg branches turn the stored msg into the user message.
 * They also build a diagnostic message of the dump code plus msg. The static format class builds
 * such strings by appending to a dump code. Calculation errors and management errors form two
 * parallel trees under base_exception.
 */
using System;

using daltedor.common.dotnetex.exceptions;
using daltedor.common.dotnetex.exceptions.message_manipulators;
using daltedor.altalix.rates.protocol;

namespace daltedor.rates
{
  /// <summary>
  /// Every helper returns the dump code followed by added text and does not check its arguments.
  /// </summary>
  internal static class format
  {
    public static string msg_and_usps_error(
        string dump_code
        , string msg
        , int   usps_error
        )
    {
        // For example, dump code "D", msg "bad" and usps_error 12 give "D; error 12 (bad). ", with
        // a trailing space.
        return
            dump_code +
            String.Format("; error {0} ({1}). ", usps_error, msg)
            ;
    }

    public static string hresult(
        string dump_code
        , uint   hresult
        )
    {
        // The x8 format writes the code as eight lowercase hex digits padded with zeros, so 255
        // becomes "0x000000ff".
        return
            dump_code +
            String.Format("; HRESULT 0x{0:x8}. ", hresult)
            ;
    }

    public static string msg(
        string dump_code
        , string msg
        )
    {
        // Joins with a period and a space, so "D" and "bad" give "D. bad".
        return dump_code + ". " + msg;
    }

    public static string msg_and_hresult(
        string dump_code
        , string msg
        , uint   hresult
        )
    {
        return
            dump_code +
            String.Format("; HRESULT 0x{0:x8} ({1}). ", hresult, msg)
            ;
    }

    private static string error_code_to_string(
        uint err
        )
    {
        return new
            System.ComponentModel.Win32Exception((int)err)
            .Message
            ;
    }
  }//static class format{...}

  /// <summary>
  /// Root of every exception here. It takes a numeric code and by default yields the dump code plus
  /// a period as diagnostic text and an empty user message.
  /// </summary>
  public abstract class base_exception : daltedor.common.dotnetex.exceptions.topic_exception
  {
    protected base_exception(uint c)
        : base(c)
        {}

    /// <summary>
    /// One description sets both texts. Only the diagnostic one gets the "ALTALIX Rate Calculation
    /// exception" prefix.
    /// </summary>
    protected void set_description(string description)
    {
        //diagnostic message description are with style flag wrap without style style_flag shift_right
        base.static_diagnostic_message_param            = new prepend_string(description,"ALTALIX Rate Calculation exception", common_padding_techniques.style_flags.wrap).exec;
        //user_message
        base.static_message_param                       = new prepend_string(description,common_padding_techniques.style_flags.wrap).exec;
    }

    /// <summary>
    /// Used by subclasses that store no msg, and as the fallback when a msg-based diagnostic cannot
    /// be built.
    /// </summary>
    protected override string implement_diagnostic_message()
    {
        return base.dump_code()+".";
    }
    protected  override string implement_message()
    {
        return string.Empty;
    }
  }//abstract class base_exception : daltedor.common.dotnetex.exceptions.topic_exception{...}

  public abstract class calculation : base_exception
  {
    protected calculation(uint c)
      : base (c)
      {}
  }//abstract class calculation : base_exception{...}

  /// <summary>
  /// Keeps a msg string that becomes the user message. Subclasses either pass it to the constructor
  /// or assign it through the protected setter after formatting.
  /// </summary>
  public abstract class calculation_with_msg : calculation
  {
    private string  msg_;

    protected string msg
    {
        get { return msg_; }
        set { msg_ = value; }
    }

    protected calculation_with_msg(uint c)
      : base (c)
      {}

    protected calculation_with_msg(uint c, string msg)
      : base (c)
      {
        msg_  = msg;
      }

    /// <summary>
    /// Builds the dump code plus ". " plus msg. If that throws, it falls back to the base form of
    /// dump code and a period.
    /// </summary>
    protected override string implement_diagnostic_message()
    {
        try
        {
            return format.msg(
                base.dump_code()
                , msg_
                );
        }
        catch
        {
            return base.implement_diagnostic_message();
        }
    }
    /// <summary>
    /// Returns msg as stored, which is null when the one-argument constructor was used and msg was
    /// never assigned.
    /// </summary>
    protected override string implement_message()
    {
        return msg_;
    }
  }//abstract class calculation_with_msg : calculation{...}

  public class InternalError : calculation
  {
      public InternalError()
          : base(error_code.InternalError)
      {
          base.set_description(description.InternalError);
      }
  }

  public class MissingInputData : calculation
  {
    public MissingInputData(string requiredDataName, string requiredForWhat)
        : base(error_code.MissingInputData)
    {
        // Fills the description format with the data name and then what it is required for.
        base.set_description(String.Format(description.MissingInputData, requiredDataName, requiredForWhat));
    }
  }

  public class InvalidInputData : calculation
  {
      public InvalidInputData(string whatIsInvalid)
        : base(error_code.InvalidInputData)
     {
        base.set_description(String.Format(description.InvalidInputData, whatIsInvalid));
    }
  }

  public class InvalidCustomsData : calculation
  {
      public InvalidCustomsData(string msg)
          : base(error_code.InvalidCustomsData)
      {
          // The caller's text becomes the whole description, with no stock format around it.
          base.set_description(msg);
      }
  }

  public class CustomsLineValueExceedsLimit : calculation
  {
      public CustomsLineValueExceedsLimit(string country, double limit)
          : base(error_code.CustomsLineValueExceedsLimit)
     {
          // Arguments go limit first, then country, so the description's placeholder order must
          // match.
          base.set_description(String.Format(description.CustomsLineValueExceedsLimit, limit, country));
      }
  }

  /// <summary>
  /// Carries two texts: the caller's msg, used for the user message and diagnostic, and the fixed
  /// invalid_rate description set through set_description. invalid_insurance,
  /// invalid_registered_value and invalid_cod_value follow the same pattern.
  /// </summary>
  public class invalid_rate : calculation_with_msg
  {
    public invalid_rate(string msg)
        : base(error_code.invalid_rate,msg)
    {
        base.set_description(description.invalid_rate);
    }
  }//class invalid_rate : calculation_with_msg{...}

  public class invalid_insurance : calculation_with_msg
  {
    public invalid_insurance(string msg)
        : base(error_code.invalid_insurance,msg)
    {
        base.set_description(description.invalid_insurance);
    }
  }//class invalid_insurance : calculation_with_msg{...}

  public class invalid_registered_value : calculation_with_msg
  {
    public invalid_registered_value(string msg)
        : base(error_code.invalid_registered_value,msg)
    {
        base.set_description(description.invalid_registered_value);
    }
  }//class invalid_registered_value : calculation_with_msg{...}

  public class invalid_cod_value : calculation_with_msg
  {
    public invalid_cod_value(string msg)
        : base(error_code.invalid_cod_value,msg)
    {
        base.set_description(description.invalid_cod_value);
    }
  }//class invalid_cod_value : calculation_with_msg{...}

  public class AddOnRequiredForAddOn : calculation_with_msg
  {
    public AddOnRequiredForAddOn(daltedor.altalix.rates.protocol.AddOnType requestedAddOn, daltedor.altalix.rates.protocol.AddOnType requiredAddOn, string additionalRequirement)
        : base(error_code.AddOnRequiredForAddOn)
    {
        // A null or empty additionalRequirement adds nothing; otherwise it is appended after " and
        // ", so "signature" gives " and signature" as the third format argument. The add-on enums
        // are formatted through their ToString.
        string formattedMsg = String.Format(description.AddOnRequiredForAddOn, requestedAddOn, requiredAddOn,
            (!string.IsNullOrEmpty(additionalRequirement) ? " and " + additionalRequirement : ""));

        // Only msg is set and set_description is not called. The same holds for every class below
        // that just assigns msg, so their text reaches callers only through the msg overrides.
        msg = formattedMsg;
    }
  }//class AddOnRequiredForAddOn : calculation_with_msg{...}

  public class PackageTypeProhibitedWithAddOn : calculation_with_msg
  {
    public PackageTypeProhibitedWithAddOn(daltedor.altalix.rates.protocol.PackageType packageType, daltedor.altalix.rates.protocol.AddOnType requestedAddOn)
        : base(error_code.PackageTypeProhibitedWithAddOn)
    {
        string formattedMsg = String.Format(description.PackageTypeProhibitedWithAddOn, packageType, requestedAddOn);

        msg = formattedMsg;
    }
  }//class PackageTypeProhibitedWithAddOn : calculation_with_msg{...}

  public class AddOnRequiredForPrintLayout : calculation_with_msg
  {
    public AddOnRequiredForPrintLayout(string printLayout, daltedor.altalix.rates.protocol.AddOnType requiredAddOn, string additionalRequirement)
        : base(error_code.AddOnRequiredForPrintLayout)
    {
        // Same optional " and " suffix rule as for AddOnRequiredForAddOn.
        string formattedMsg = String.Format(description.AddOnRequiredForPrintLayout, printLayout, requiredAddOn
            , (!string.IsNullOrEmpty(additionalRequirement) ? " and " + additionalRequirement : ""));

        msg = formattedMsg;
    }
  }//class AddOnRequiredForPrintLayout : calculation_with_msg{...}

  public class PrintLayoutProhibitedWithAddOn : calculation_with_msg
  {
    public PrintLayoutProhibitedWithAddOn(string printLayout, daltedor.altalix.rates.protocol.AddOnType requestedAddOn)
        : base(error_code.PrintLayoutProhibitedWithAddOn) 
    {
        string formattedMsg = String.Format(description.PrintLayoutProhibitedWithAddOn, printLayout, requestedAddOn);

        msg = formattedMsg;
    }
  }//class PrintLayoutProhibitedWithAddOn : calculation_with_msg{...}

  public class ServiceTypeNotCompatibleWithPackageType : calculation_with_msg
  {
     public ServiceTypeNotCompatibleWithPackageType(string packageType, string printLayout)
        : base(error_code.ServiceTypeNotCompatibleWithPackageType)
     {
        string formattedMsg = String.Format(description.ServiceTypeNotCompatibleWithPackageType, packageType, printLayout);

        msg = formattedMsg;
    }
  }

  public class ServiceTypeNotAllowed : calculation_with_msg
  {
    public ServiceTypeNotAllowed(string serviceType)
        : base(error_code.ServiceTypeNotAllowed)
      {
        string formattedMsg = String.Format(description.ServiceTypeNotAllowed, serviceType);

        msg = formattedMsg;
      }
  }//class ServiceTypeNotAllowed : calculation_with_msg{...}

  public class NeedAgreeToIpaTermsConditions : calculation_with_msg
  {
    public NeedAgreeToIpaTermsConditions(string serviceType)
        : base(error_code.NeedAgreeToIpaTermsConditions)
    {
        string formattedMsg = String.Format(description.NeedAgreeToIpaTermsConditions, serviceType);

        msg = formattedMsg;
    }
  }//class NeedAgreeToIpaTermsConditions : calculation_with_msg{...}

  public class DimensionsTooSmall : calculation_with_msg
  {
    public DimensionsTooSmall(double length, double width, double height, string serviceType, string packageType)
        : base(error_code.DimensionsTooSmall)
     {
        // The doubles are formatted with the current culture, since String.Format is called
        // without a format provider.
        string formattedMsg = String.Format(description.DimensionsTooSmall, length, width, height, serviceType, packageType);

        msg = formattedMsg;
    }
  }

  public class DimensionsTooLarge : calculation_with_msg
  {
     public DimensionsTooLarge(double length, double width, double height, string serviceType, string packageType)
        : base(error_code.DimensionsTooLarge)
     {
        string formattedMsg = String.Format(description.DimensionsTooLarge, length, width, height, serviceType, packageType);

        msg = formattedMsg;
    }
  }

  public class CombinedDimensionsTooLarge : calculation_with_msg
  {
    public CombinedDimensionsTooLarge(double combinedDimensions, string serviceType, string packageType)
        : base(error_code.CombinedDimensionsTooLarge)
     {
        string formattedMsg = String.Format(description.CombinedDimensionsTooLarge, combinedDimensions, serviceType, packageType);

        msg = formattedMsg;
    }
  }

  public class InvalidWeightTooLarge : calculation_with_msg
  {
    public InvalidWeightTooLarge(double weight, string serviceType, string packageType)
        : base(error_code.InvalidWeightTooLarge)
     {
        string formattedMsg = String.Format(description.InvalidWeightTooLarge, weight, serviceType, packageType);
        // Tags the exception as a warning in Exception.Data under "ErrorType", so a handler can
        // read that key to tell it from a hard error. It is the only class in this set that adds
        // such a tag.
        base.Data.Add("ErrorType", ErrorType.Warning);

        msg = formattedMsg;
    }
  }//class InvalidWeightTooLarge : calculation_with_msg{...}

  public class MailClassNotAllowedForDestCountry : calculation_with_msg
  {
    public MailClassNotAllowedForDestCountry(string serviceType)
        : base(error_code.MailClassNotAllowedForDestCountry)
     {
        string formattedMsg = String.Format(description.MailClassNotAllowedForDestCountry, serviceType);

        msg = formattedMsg;
    }
  }

  public class GlobalPostNotAllowedForFromAddress : calculation_with_msg
  {
      public GlobalPostNotAllowedForFromAddress()
          : base(error_code.GlobalPostNotAllowedForFromAddress)
      {
          // The fixed description text is used directly as msg, with no format arguments.
          msg = description.GlobalPostNotAllowedForFromAddress;
      }
  }

  public class FeatureNotEnabled : calculation_with_msg
  {
    public FeatureNotEnabled(string featureName)
        : base(error_code.FeatureNotEnabled)
     {
        string formattedMsg = String.Format(description.FeatureNotEnabled, featureName);

        msg = formattedMsg;
    }
  }

  public class DimensionsRequired : calculation_with_msg
  {
      public DimensionsRequired()
          : base(error_code.DimensionsRequired)
      {
          msg = description.DimensionsRequired;
      }
  }

  public class DHLExpressNotAllowedForFromZip : calculation_with_msg
  {
    public DHLExpressNotAllowedForFromZip()
       : base(error_code.DHLExpressNotAllowedForFromZip)
     {
        msg = description.DHLExpressNotAllowedForFromZip;
    }
  }

  public class FedExNotAllowedForFromZip : calculation_with_msg
  {
    public FedExNotAllowedForFromZip()
        : base(error_code.FedExNotAllowedForFromZip)
     {
        msg = description.FedExNotAllowedForFromZip;
    }
  }

  public class UPSNotAllowedForFromZip : calculation_with_msg
  {
    public UPSNotAllowedForFromZip()
        : base(error_code.UPSNotAllowedForFromZip)
    {
        msg = description.UPSNotAllowedForFromZip;
    }
  }

  public class CanadaPostOnlyAllowedFromCanada : calculation_with_msg
  {
    public CanadaPostOnlyAllowedFromCanada()
        : base(error_code.CanadaPostOnlyAllowedFromCanada)
     {
        msg = description.CanadaPostOnlyAllowedFromCanada;
    }
  }

  public class PackageTypeNotAvailableForAccount : calculation_with_msg
  {
     public PackageTypeNotAvailableForAccount(string packageType)
        : base(error_code.PackageTypeNotAvailableForAccount)
     {
        string formattedMsg = String.Format(description.PackageTypeNotAvailableForAccount, packageType);

        msg = formattedMsg;
    }
  }

  public class RateSetZipExclusion : calculation_with_msg
  {
     /// <summary>
     /// AlternateRateSet holds the same number that goes into the message, so a catcher can read it
     /// without parsing text.
     /// </summary>
     public RateSetZipExclusion(int alternateRateSet, string fromZip, string toZip)
        : base(error_code.RateSetZipExclusion)
     {
         AlternateRateSet = alternateRateSet;
         msg = string.Format(description.RateSetZipExclusion, fromZip, toZip, alternateRateSet);
      }

      /// <summary>
      /// Assigned only by the constructor.
      /// </summary>
      public int AlternateRateSet { get; private set; }
  }

  public class GPAPICustomErrorsMsg : calculation
  {
      /// <summary>
      /// Reuses the InvalidInputData code but takes the caller's text as the whole description.
      /// </summary>
      public GPAPICustomErrorsMsg(string gpapiErrorMsg)
          : base(error_code.InvalidInputData)
      {
          base.set_description(gpapiErrorMsg);
      }
  }

  /// <summary>
  /// Parallel to calculation; the management errors below derive from it or from
  /// management_with_msg.
  /// </summary>
  public abstract class management : base_exception
  {
    protected management(uint c)
      : base (c) 
      {}
  }

  public abstract class management_with_msg : management
  {
    private string  msg_;
    /// <summary>
    /// Unlike in calculation_with_msg, msg is public and read-only, fixed by the constructor.
    /// </summary>
    public string msg { get { return msg_; } }

    protected management_with_msg(uint c,string msg)
      : base(c)
      {
        msg_  = msg;
      }
    /// <summary>
    /// Uses the same fallback to the base diagnostic form as calculation_with_msg.
    /// </summary>
    protected override string implement_diagnostic_message()
    {
        try
        {
            return format.msg(
                base.dump_code()
                , msg_
                );
        }
        catch
        {
            return base.implement_diagnostic_message();
        }
    }
  	protected override string implement_message()
    {
        return msg_;
    }
  }//abstract class management_with_msg : management{...}

  /// <summary>
  /// Sets only the fixed description, so its diagnostic text is the base form of dump code and a
  /// period.
  /// </summary>
  public class wrong_rating_files : management
  {
    public wrong_rating_files()
        : base(error_code.wrong_rating_files)
    {
        base.set_description(description.wrong_rating_files);
    }
  }//class wrong_rating_files : management{...}

  public class failed_to_initialize_rate_set : management
  {
    public failed_to_initialize_rate_set()
        : base (error_code.failed_to_initialize_rate_set)
    {
        base.set_description(description.failed_to_initialize_rate_set);
    }
  }

  public class invalid_rate_set_id : management
  {
    public invalid_rate_set_id()
        : base (error_code.invalid_rate_set_id)
     {
        base.set_description(description.invalid_rate_set_id);
    }
  }

  public class missing_config_setting : management_with_msg
  {
     /// <summary>
     /// Like invalid_argument, this sets both the caller's msg and the fixed description.
     /// </summary>
     public missing_config_setting(string msg) 
        : base(error_code.missing_config_setting,msg)
     {
        base.set_description(description.missing_config_setting);
    }
  }

  public class failed_to_get_rate_hash : management
  {
    public failed_to_get_rate_hash()
        : base (error_code.failed_to_get_rate_hash)
     {
        base.set_description(description.failed_to_get_rate_hash);
    }
  }

  public class invalid_argument : management_with_msg
  {
    public invalid_argument(string msg) : base(error_code.invalid_argument, msg)
    {
        base.set_description(description.invalid_argument);
    }
  }

}//namespace daltedor.rates{...}
