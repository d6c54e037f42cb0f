/*
 * Converts an ErrorDetail chain into the API wire form. Details are copied level by level, with
 * the audience flattened to an int, and the redaction policy blanks messages at each level. The
 * summary is then built from the redacted detail, so it carries only text that survived redaction.
 */
using System;
using DALRIVIO.Practices.Outcomes.Redaction;

namespace DALRIVIO.Practices.Outcomes;

internal static class ErrorToApi
{
    public static ApiError Convert( ErrorDetail error, IRedactionPolicy redactionPolicy )
    {
        // A null error means success and gives a null ApiError.
        if ( error == null ) return null;

        var detail = ConvertToApiErrorDetail( error, true, redactionPolicy );
        var summary = Summarise( detail );

        return new ApiError() { Detail = detail, Summary = summary };
    }

    private static ApiErrorDetail ConvertToApiErrorDetail( ErrorDetail error, bool isTopLevel, IRedactionPolicy redactionPolicy )
    {
        var cause = error.Cause == null ? null : ConvertToApiErrorDetail( error.Cause, false, redactionPolicy );
        var result = new ApiErrorDetail
                     {
                         Audience = (int) error.Audience,
                         Cause = cause,
                         ErrorId = error.ErrorId,
                         Message = error.Message,
                         SystemId = error.SystemId
                     };
        if ( redactionPolicy.ShouldRedact(error) )
        {
            result.Message = null;
            // A redacted top level gets the fixed generic message so the API has some text;
            // redacted causes are left null.
            if ( isTopLevel )
            {
                result.Message = HardCoded.RedactedTopLevelMessage;
            }
        }

        return result;
    }

    private static ApiErrorSummary Summarise( ApiErrorDetail error )
    {
        var result = new ApiErrorSummary
                     {
                         DisplayCode = GetDisplayCode( error ),
                         FullDisplayCode = GetNestedText( error, GetDisplayCode ),
                         FullMessage = GetNestedText( error, i => i.Message )
                     };
        return result;
    }

    private static string GetDisplayCode( ApiErrorDetail detail )
    {
        return $"{detail.SystemId}.{detail.ErrorId}";
    }

    /// <summary>
    /// Joins each level's text with ";". A null at any level ends the walk, so its parent gets a
    /// trailing ";": e.g. "Bad input" over a redacted cause gives "Bad input;".
    /// </summary>
    private static string GetNestedText( ApiErrorDetail detail, Func<ApiErrorDetail, string> getter )
    {
        var result = getter(detail);
        if ( result == null )
            return null;

        if ( detail.Cause == null )
            return result;

        var inner = GetNestedText( detail.Cause, getter );
        return result + ";" + inner;
    }
}
