/*
 * Turns an RTD topic into a typed request by splitting its name into fields, choosing a branch by
 * the topic's Direction and then by the request-type field, and running the count, contract-date,
 * strike and value checks in that order before building the request. Each failed check returns its
 * own invalid marker. A built request that rejects its data field is replaced by
 * InvalidDatafieldRtdRequest. The static helpers read fields by position: 1 is the request type, 2
 * the product, 3 the contract, 4 the strike or inbound data field, and the last is the outbound
 * data field or inbound value. Exceptions are logged and turned into markers rather than thrown.
 */
using System;

using Common.Domain;
using Common.Logging;
using Markets.Domain;

namespace RTD.Remoting.WellKnown
{
    /// <summary>
    /// Factory class for creating RTD requests from RTDTopic objects
    /// </summary>
    internal class RTDRequestBuilder : IRTDRequestBuilder
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(RTDRequestBuilder));

        #region IRTDRequestBuilder Members

        public IRTDRequest BuildRequest(RTDTopicBase topic)
        {
            try
            {
                if (object.ReferenceEquals(topic, null))
                {
                    return new NullRTDRequest();
                }

                int topicId = topic.ExcelTopicId;

                // The split uses the name only; the direction used for dispatch below is read from
                // topic.Direction, not from the first field of the array.
                string[] topicArray = TopicArray(topic);

                // Topic name should contain a direction as in "OUT|Fut|VX|F13"
                // If only the ID is sent, then something is wrong.
                if (topicArray.GetUpperBound(0) < 1)
                {
                    // A single field (upper bound 0) also comes from TopicArray's fallback array
                    // after an exception. Negative ids are answered here: the update-complete
                    // topic gets UpdateCompleteRTDRequest and any other topic gets NullRTDRequest.
                    if (topicId < 0)
                    {
                        if(topic.Equals(new RTDUpdateCompleteTopic()))
                        {
                            theLog.InfoFormat("Received RTD UpdateCompleteTopic request with topicId: {0}", topic.ExcelTopicId);
                            return new UpdateCompleteRTDRequest();
                        }
                         theLog.InfoFormat("Received RTD Topic with TopicId < 0: ID: {0}", topicId);
                         return new NullRTDRequest();
                    }
                    // With a non-negative id a one-field topic is only logged and falls through.
                    // RequestType then returns an empty string, which reaches the default branch
                    // of either direction and yields InvalidTopicRTDRequest.
                    theLog.WarnFormat("Invalid Topic Received: {0}", topic);
                }

                // Runs before dispatch, so every helper below sees only non-empty fields. A name
                // with two adjacent delimiters or a trailing delimiter splits into an empty field
                // and is rejected here.
                if(!ValidateAllFieldsNotNull(topicArray))
                {
                    theLog.InfoFormat("RTD Request {0} is invalid because it has null fields.", topic);
                    return new  InvalidRTDRequest(topic);
                }

                // The guard skips building the debug message when debug logging is off.
                if(theLog.IsDebugEnabled)
                    theLog.DebugFormat("Building new RTD Request for TopicId: {0}:{1}", topic.ExcelTopicId, topic.Name);

                RTDTopicFactory.Direction direction = topic.Direction;
                switch (direction)
                {    
                    case RTDTopicFactory.Direction.OUT:
                        return GetOutboundRTDRequest(topic, topicArray, topicId);
                    case RTDTopicFactory.Direction.IN:
                        return GetInboundRTDRequest(topic, topicArray, topicId);    
                    default:
                        theLog.ErrorFormat("Unknown TopicDirection {0} for incoming RTD request when trying to build request for {1}.", direction, topic);
                        return new InvalidRTDRequest(topic);
                }
            }
            catch (Exception ex)
            {
                // Catches anything thrown by the helpers, the decimal and contract parsers, or the
                // request constructors.
                theLog.Error(ex, ex);
                try
                {
                    // InvalidRTDRequest's constructor is wrapped again, so a failure there still
                    // returns NullRTDRequest instead of escaping.
                    return new InvalidRTDRequest(topic);
                }
                catch(Exception ex1)
                {
                    theLog.Error(ex1, ex1);
                    return new NullRTDRequest();
                }
            }
        }

        /// <summary>
        /// Only Fut, plus the literal Null type, is accepted inbound. The layout must have exactly
        /// six fields: type at 1, product at 2, contract at 3, data field at 4 and value at 5. The
        /// count check runs first, so the later helpers never read past the end.
        /// </summary>
        private IRTDRequest GetInboundRTDRequest(RTDTopicBase topic, string[] topicArray, int topicId)
        {
            IRTDRequest request;
            string requestType = RequestType(topicArray);

            switch (requestType)
            {
                case "Fut":
                    if (!ValidateTopicWithProductAndContractInboundRequest(topicArray))
                        return new InvalidFieldCountRTDRequest(topic);

                    if (!ValidateContractDate(topicArray))
                       return new InvalidContractRTDRequest(topic);

                    if (!ValidateInboundValue(topicArray))
                        return new InvalidInboundValueRtdRequest(topic);

                    // ValidateInboundValue has already parsed the last field; here it is parsed
                    // again and passed through DecimalShiftedDecimalFactory before it reaches the
                    // request.
                    request = new FuturesPriceInboundRTDRequest(
                       topicId,
                       ProductCode(topicArray),
                       ContractCode(topicArray),
                       InboundTopicDataField(topicArray),
                       DecimalShiftedDecimalFactory.Instance.Create(InboundTopicValue(topicArray)));
                    break;
                // The type string is matched exactly against these labels, so the literal Null
                // short-circuits to NullRTDRequest without any further checks.
                case "Null":
                    return new NullRTDRequest();
                default:
                    theLog.InfoFormat("Invalid Inbound Topic Name {0}", topic.Name);
                    return new InvalidTopicRTDRequest(topic);
            }

            // Each request decides in its constructor whether its data field is allowed; a
            // rejected field turns the whole request into InvalidDatafieldRtdRequest.
            if (request.IsValidRTDRequest())
                return request;

            return new InvalidDatafieldRtdRequest(topic);
        }

        /// <summary>
        /// Field counts differ by type. Fut, OptionParameters, OptRisk and DeltaDetail need exactly
        /// five fields, with the data field at 4. OptionValue and Straddles need six, with the
        /// strike at 4 and the data field at 5. PositionGrouping needs three, with the data field
        /// at 2. OutboundTopicDataField always takes the last field, so one helper serves every
        /// layout.
        /// </summary>
        private IRTDRequest GetOutboundRTDRequest(RTDTopicBase topic, string[] topicArray, int topicId)
        {
            IRTDRequest request;
            string requestType = RequestType(topicArray);
            switch (requestType)
            {
                case "Fut":
                    // Example: OUT|Fut|CL|Z15|Price has upper bound 4 and passes, giving product
                    // CL, contract Z15 and data field Price.
                    if (!ValidateTopicWithProductAndContractOutboundRequest(topicArray))
                        return new InvalidFieldCountRTDRequest(topic);

                    if (!ValidateContractDate(topicArray))
                       return new InvalidContractRTDRequest(topic);

                    request = new FuturesPriceAndDeltaRTDRequest(
                       topicId,
                       ProductCode(topicArray),
                       ContractCode(topicArray),
                       OutboundTopicDataField(topicArray));
                    break;
                case "OptionValue":
                    if (!ValidateTopicWithProductAndContractAndStrike(topicArray))
                        return new InvalidFieldCountRTDRequest(topic);

                    if (!ValidateContractDate(topicArray))
                        return new InvalidContractRTDRequest(topic);

                    // ValidateStrike parses field 4 first, and Strike parses it again for the
                    // request. Strike's zero fallback needs fewer than five fields, which the
                    // count check has already excluded.
                    if (!ValidateStrike(topicArray))
                        return new InvalidStrikeRTDRequest(topic);

                    request = new OptionValueRtdRequest(
                       topicId,
                       ProductCode(topicArray),
                       ContractCode(topicArray),
                       Strike(topicArray),
                       OutboundTopicDataField(topicArray));
                    break;
                case "Straddles":
                    if (!ValidateTopicWithProductAndContractAndStrike(topicArray))
                        return new InvalidFieldCountRTDRequest(topic);

                    if (!ValidateContractDate(topicArray))
                        return new InvalidContractRTDRequest(topic);

                    if (!ValidateStrike(topicArray))
                        return new InvalidStrikeRTDRequest(topic);

                    request = new StraddleRTDRequest(
                       topicId,
                       ProductCode(topicArray),
                       ContractCode(topicArray),
                       Strike(topicArray),
                       OutboundTopicDataField(topicArray));
                    break;
                case "OptionParameters":
                    if (!ValidateTopicWithProductAndContractOutboundRequest(topicArray))
                        return new InvalidFieldCountRTDRequest(topic);
                    
                    if (!ValidateContractDate(topicArray))
                       return new InvalidContractRTDRequest(topic);
                   
                   request = new OptionParameterRTDRequest(topicId, 
                       ProductCode(topicArray), 
                       ContractCode(topicArray), 
                       OutboundTopicDataField(topicArray));
                   break; 
                case "OptRisk":
                    if (!ValidateTopicWithProductAndContractOutboundRequest(topicArray))
                        return new InvalidFieldCountRTDRequest(topic);
                    
                    if (!ValidateContractDate(topicArray))
                       return new InvalidContractRTDRequest(topic);
                   
                   request = new PositionRiskByInstrumentRtdRequest(topicId,
                       ProductCode(topicArray),
                       ContractCode(topicArray),
                       OutboundTopicDataField(topicArray));
                   break; 
                case "DeltaDetail":
                    if (!ValidateTopicWithProductAndContractOutboundRequest(topicArray))
                        return new InvalidFieldCountRTDRequest(topic);
                    
                    if (!ValidateContractDate(topicArray))
                       return new InvalidContractRTDRequest(topic);
                   
                   request = new DeltaDetailRTDRequestWithOnlyProductAndContractCodeImpl(topicId,
                       ProductCode(topicArray),
                       ContractCode(topicArray),
                       OutboundTopicDataField(topicArray));
                   break; 
               case "PositionGrouping":
                   // This type has no product or contract, so no contract-date check runs. A wrong
                   // count returns the generic InvalidRTDRequest, not InvalidFieldCountRTDRequest.
                   if (!ValidateTopicWithNoProductOrContract(topicArray))
                        return new InvalidRTDRequest(topic);
                   request = new PositionGroupingRTDRequest(topicId,
                           OutboundTopicDataField(topicArray));
                   break;
                case "Null":
                    return new NullRTDRequest();
                default:
                    theLog.InfoFormat("Invalid Outbound Topic Name {0}", topic.Name);
                    return new InvalidTopicRTDRequest(topic);
            }

            if (request.IsValidRTDRequest())
                return request;

            return new InvalidDatafieldRtdRequest(topic);
        }

        #region Common Transformation Methods

        /// <summary>
        /// Goes through ContractDate, so a missing or empty fourth field gives the Code of
        /// NullContractDate.Instance instead of throwing.
        /// </summary>
        internal static string ContractCode(string[] topicArray)
        {
            return ContractDate(topicArray).Code;
        }

        internal static IContractDate ContractDate(string[] topicArray)
        {
            // Fewer than four fields, or an empty fourth field, returns the
            // NullContractDate.Instance sentinel that ValidateContractDate tests against.
            // Otherwise ContractDateFactory parses the code, such as Z15.
            if (topicArray.GetUpperBound(0) < 3 || string.IsNullOrEmpty(topicArray[3]))
            {
                return NullContractDate.Instance;
            }
            return new ContractDateFactory().Create(topicArray[3]);
        }

        /// <summary>
        /// Parses the last field using the current culture, so the decimal separator follows the
        /// machine's locale. Only an array with no elements takes the NotANumberDecimal fallback.
        /// </summary>
        internal static decimal InboundTopicValue(string[] topicArray)
        {
            if ((topicArray.GetUpperBound(0) >= 0))
            {
                return DecimalFactory.Instance.Create(
                    topicArray[topicArray.GetUpperBound(0)],
                    System.Globalization.CultureInfo.CurrentCulture).Value;
            }

            return NotANumberDecimal.Instance.Value;
        }

        /// <summary>
        /// Inbound layouts put the data field just before the value, so the second-to-last field is
        /// used; with six fields that is index 4. A single field returns the string Null.
        /// </summary>
        internal static string InboundTopicDataField(string[] topicArray)
        {
            if (topicArray.GetUpperBound(0) >= 1)
            {
                return topicArray[topicArray.GetUpperBound(0) - 1];
            }

            return "Null";
        }

        /// <summary>
        /// Outbound layouts end with the data field, so the last field is taken whatever the count.
        /// </summary>
        internal static string OutboundTopicDataField(string[] topicArray)
        {
            if (topicArray.GetUpperBound(0) >= 0)
            {
                return topicArray[topicArray.GetUpperBound(0)];
            }

            return "Null";
        }

        /// <summary>
        /// Index 2 holds the product, such as CL. A shorter array or an empty field returns an
        /// empty string.
        /// </summary>
        internal static string ProductCode(string[] topicArray)
        {
            if (topicArray.GetUpperBound(0) < 2) { return String.Empty;}
            string prodCode = topicArray[2];
            if(String.IsNullOrEmpty(prodCode)) return String.Empty;
            return prodCode;
        }

        /// <summary>
        /// Index 1 is compared with the case labels by exact ordinal match, so fut would not select
        /// the Fut branch.
        /// </summary>
        internal static string RequestType(string[] topicArray)
        {
            if (topicArray.GetUpperBound(0) >= 1)
            {
                return topicArray[1];
            }

            return String.Empty;
        }

        /// <summary>
        /// Index 4 is parsed using the current culture. Fewer than five fields returns zero.
        /// </summary>
        internal static decimal Strike(string[] topicArray)
        {
            if (topicArray.GetUpperBound(0) >= 4)
            {
                return DecimalFactory.Instance.Create(
                    topicArray[4],
                    System.Globalization.CultureInfo.CurrentCulture).Value;
            }

            return new decimal();
        }

        /// <summary>
        /// If reading or splitting the name throws, the one-element array {"OUT"} is returned, and
        /// BuildRequest's single-field branch then handles it according to the topic id.
        /// </summary>
        internal static string[] TopicArray(RTDTopicBase topic)
        {
            try
            {
                return topic.Name.Split(RTDTopicBase.TopicDelimiterAsChar);
            }
            catch (Exception ex)
            {
                theLog.Error(ex,ex);
                return new string[] {"OUT"};
            }
        }

        /// <summary>
        /// Wraps the already parsed last-field value and compares it with
        /// NotANumberDecimal.Instance, so the value is rejected only when parsing produced that
        /// marker.
        /// </summary>
        private bool ValidateInboundValue(string[] topicArray)
        {
            IDecimal d = DecimalFactory.Instance.Create(InboundTopicValue(topicArray));
            return !d.Equals(NotANumberDecimal.Instance);
        }

        /// <summary>
        /// A null array, or any null or empty field, rejects the whole topic.
        /// </summary>
        private bool ValidateAllFieldsNotNull(string[] topicArray)
        {
            if (object.ReferenceEquals(topicArray, null)) return false;
            foreach(string field in topicArray)
            {
                if (String.IsNullOrEmpty(field)) return false;
            }
            return true;
        }

        /// <summary>
        /// A contract passes unless ContractDate returns an object equal to
        /// NullContractDate.Instance.
        /// </summary>
        private bool ValidateContractDate(string[] topicArray)
        {
            return !ContractDate(topicArray).Equals(NullContractDate.Instance);
        }

        /// <summary>
        /// Confirms that field 4 exists and is non-empty before parsing it, then rejects a
        /// not-a-number result.
        /// </summary>
        private bool ValidateStrike(string[] topicArray)
        {
            if (topicArray.GetUpperBound(0) < 4) return false;
            string value = topicArray[4];
            if (String.IsNullOrEmpty(value))
                return false;

            IDecimal d = DecimalFactory.Instance.Create(value,System.Globalization.CultureInfo.CurrentCulture);
            return !d.Equals(NotANumberDecimal.Instance);
        }

        /// <summary>
        /// Needs exactly three fields (upper bound 2), such as OUT|PositionGrouping|GroupName.
        /// </summary>
        private bool ValidateTopicWithNoProductOrContract(string[] topicArray)
        {
            if (object.ReferenceEquals(topicArray, null)) return false;
            if (topicArray.GetUpperBound(0) != 2)
            {
                theLog.InfoFormat("Invalid Number of fields ({0}) submitted for topic with Product and contract. Should be 3. Sample: OUT|PositionGrouping|GroupName", topicArray.GetUpperBound(0) + 1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inbound futures need exactly six fields (upper bound 5); any other count is logged and
        /// rejected.
        /// </summary>
        private bool ValidateTopicWithProductAndContractInboundRequest(string[] topicArray)
        {
            if (object.ReferenceEquals(topicArray, null)) return false;
            if (topicArray.GetUpperBound(0) != 5)
            {
                theLog.InfoFormat("Invalid Number of fields ({0}) submitted for inbound topic with Product and contract. Should be 6. Sample: OUT|Fut|CL|Z15|Price|InboundValue", topicArray.GetUpperBound(0) + 1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs exactly five fields (upper bound 4): direction, type, product, contract and data
        /// field.
        /// </summary>
        private bool ValidateTopicWithProductAndContractOutboundRequest(string[] topicArray)
        {
            if (object.ReferenceEquals(topicArray, null)) return false;
            if (topicArray.GetUpperBound(0) != 4)
            {
                theLog.InfoFormat("Invalid Number of fields ({0}) submitted for topic with Product and contract. Should be 5. Sample: OUT|Fut|CL|Z15|Price", topicArray.GetUpperBound(0) + 1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs exactly six fields (upper bound 5), with the strike at 4 ahead of the final data
        /// field.
        /// </summary>
        private bool ValidateTopicWithProductAndContractAndStrike(string[] topicArray)
        {
            if (object.ReferenceEquals(topicArray, null)) return false;
            if (topicArray.GetUpperBound(0) != 5)
            {
                theLog.InfoFormat("Invalid Number of fields ({0}) submitted for topic with Product, contract and strike. Should be 6. Sample: OUT|Fut|CL|Z15|105|Value", topicArray.GetUpperBound(0) + 1);
                return false;
            }
            return true;
        }

        #endregion

        #endregion
    }
}
