/*
 * Maps integer HRESULT codes from COM, structured storage and a CANopen configuration library to
 * English message text, and turns failing codes into exceptions. HRESULTtoMessage is a plain
 * lookup: one switch over the signed value gives a fixed text for each known code and a generic
 * text for anything else. HRESULTtoException reuses that lookup for its message, so both methods
 * always agree on the wording. It returns quietly for zero, for one storage status code and for
 * every value at or above 0x20000000, and throws a COMException for the rest. No state is shared,
 * so the static methods can be called in any order.
 */
using System.Runtime.InteropServices;

namespace Belrilor.BrickInterop.CanOpen
{
    /// <summary>
    /// This class translates HRESULTs into their corresponding error messages.
    /// </summary>
    public class ErrorTranslator
    {
        /// <summary>
        /// A private constructor keeps callers from creating instances; every shown member is
        /// static, so instances would have nothing to hold.
        /// </summary>
        private ErrorTranslator()
        {
        }

        /// <summary>
        /// This method translates the given HRESULT into an error message string.
        /// </summary>
        /// <param name="hresult">The HRESULT to translate.</param>
        /// <returns>A string representing the HRESULT.</returns>
        public static string HRESULTtoMessage(int hresult)
        {
            // Every branch of the switch below, including the default, assigns errorString again,
            // so this starting value is overwritten on every path.
            string errorString = "Unspecified failure";

            // The switch works on the signed int, so the case labels must be int values. Hex
            // literals above 0x7FFFFFFF are typed as uint in C#, which is why those cases below
            // are wrapped in unchecked((int)...). Each label must be distinct for the switch to
            // compile, but several messages repeat on purpose.
            switch(hresult)
            {
                // standard COM 
                case 0x00000000: errorString = "No error occured"; break;
                // Plain numbers such as 2 and 3 share their text with the storage-style codes
                // 0x80030002 and 0x80030003 further down. A caller therefore gets "File not found"
                // whichever form the code arrives in.
                case 0x00000002: errorString = "File not found"; break;
                case 0x00000003: errorString = "Path not found"; break;
                // These small positive values are not failures in the HRESULT sign sense. Because
                // they lie below 0x20000000, HRESULTtoException still throws for them.
                case 0x000000B7: errorString = "Element already exists"; break;
                case 0x00000485: errorString = "Neseccary library file not found"; break;
                case 0x00000490: errorString = "Element not found"; break;
                // This positive storage status is the one code below 0x20000000 that
                // HRESULTtoException lets through without throwing, because it has its own case
                // there.
                case 0x00030205: errorString = "The storage could not be consolidated due to an internal error."; break;
                // Codes starting with 0x2008 report an automatic correction rather than a failure.
                // Being at or above 0x20000000, they never make HRESULTtoException throw, so a
                // caller has to look them up here to see them.
                case 0x20088191: errorString = "auto correction applied: empty PDO mapping entry added"; break;
                case 0x2008F34A: errorString = "object is not unique, first occurence returned anyway"; break;
                case 0x20088192: errorString = "auto correction applied: removed obsolete PDO communication parameter"; break;
                case 0x20088193: errorString = "auto correction applied: removed illegal PDO communication parameter from RPDO"; break;
                case 0x20088194: errorString = "auto correction applied: object default value not set, presuming 0"; break;
                // 0x20088195 and 0x20088196 map to identical text, so a message string alone
                // cannot tell these two codes apart. Keep the numeric code where the difference
                // matters.
                case 0x20088195: errorString = "auto correction applied: PDO transmission type default value not set, presuming 255"; break;
                case 0x20088196: errorString = "auto correction applied: PDO transmission type default value not set, presuming 255"; break;
                // The 0x4004 group is also positive and at or above the exception threshold, so
                // these connection notices are informational only.
                case 0x40040210: errorString = "due to static mapping more than one connection was created"; break;
                case 0x40040201: errorString = "connection already exists"; break;
                case 0x40040202: errorString = "due to static mapping more than one connection was deleted"; break;
                case 0x40040203: errorString = "PDO was not defragmented after object deletion"; break;
                // 0x40040211 and 0x40040212 share one message as well.
                case 0x40040211: errorString = "object was mapped, but due to static RPDO mapping the according TPDO is too short"; break;
                case 0x40040212: errorString = "object was mapped, but due to static RPDO mapping the according TPDO is too short"; break;
                case 0x2008117A: errorString = "an object is mapped in more than one TPDO of a node. Each instance is linked to the same Network Variable"; break;
                case 0x2008117B: errorString = "an object is mapped in a RPDO as well as in a TPDO of a node. It is represented by two Network Variables in both ProcessImages"; break;
                // Although these messages say a PDO was ignored or a project is not yet
                // calculated, the 0x6008 values stay above the threshold. HRESULTtoException
                // therefore returns without throwing for all of them.
                case 0x600883FC: errorString = "PDO communication parameter (20h) missing. PDO ignored"; break;
                case 0x600883FD: errorString = "PDO mapping parameter (21h) missing. PDO ignored"; break;
                case 0x6008F136: errorString = "PDO mapping empty, no mapped objects"; break;
                case 0x6008F349: errorString = "Project not yet ->Calculate()d"; break;
                case 0x6008832C: errorString = "EDS already present. Delivering existing instance"; break;
                case 0x6008F020: errorString = "operation not allowed on master node, only on slave nodes"; break;
                case 0x6008F021: errorString = "operation not allowed on slave node, only on master node"; break;
                case 0x6008F029: errorString = "node monitoring Object Dictionary entry is missing"; break;

                // From here on the high bit is set, so the values are negative as int and count as
                // failures. For example, 0x80004001 is 2147500033 as unsigned; after the unchecked
                // cast it wraps to 2147500033 - 4294967296 = -2147467263.
                case unchecked((int)0x80004001): errorString = "Requested functionality not implemented"; break;
                case unchecked((int)0x80004002): errorString = "No such interface supported"; break;
                case unchecked((int)0x80004004): errorString = "Operation aborted"; break;
                case unchecked((int)0x80030002): errorString = "File not found"; break;
                case unchecked((int)0x80030003): errorString = "Path not found"; break;
                case unchecked((int)0x80030004): errorString = "Insufficient resources to open file"; break;
                case unchecked((int)0x80030005): errorString = "File access denied"; break;
                case unchecked((int)0x80030008): errorString = "Insufficent memory available to complete operation."; break;
                case unchecked((int)0x80030009): errorString = "Invalid pointer"; break;
                // 0x80070057 becomes -2147024809 after the cast. This lookup sits between storage
                // codes but is matched by exact value, so the order of cases does not affect the
                // result.
                case unchecked((int)0x80070057): errorString = "One or more arguments invalid"; break;
                case unchecked((int)0x80030020): errorString = "Share violation occured"; break;
                case unchecked((int)0x80030021): errorString = "Lock violation occured"; break;
                case unchecked((int)0x80030050): errorString = "File already exists"; break;
                case unchecked((int)0x80030070): errorString = "Insufficient disk space to complete operation"; break;
                case unchecked((int)0x800300FC): errorString = "Invalid file name"; break;
                case unchecked((int)0x80030101): errorString = "Storage has changed since last commit"; break;
                case unchecked((int)0x80030104): errorString = "File was produced with an incompatible version of storage"; break;
                case unchecked((int)0x80030105): errorString = "File was produced with an incompatible version"; break;
                case unchecked((int)0x8007000E): errorString = "Failed to allocate necessary memory"; break;
                case unchecked((int)0x80030112): errorString = "File was not created with STFM_SIMPLE flag"; break;
                case unchecked((int)0x80030001): errorString = "Unable to perform requested operation"; break;
                case unchecked((int)0x800300FF): errorString = "Invalid flags"; break;

                // Framework HRESULTs
                case unchecked((int)0xE008F00A): errorString = "no master device in project"; break;
                // 0xE1CB0001 and 0xA008F2BF return the same internal-error text.
                case unchecked((int)0xE1CB0001): errorString = "fatal error (internal error). See C:\\XError.log for details"; break;
                case unchecked((int)0xA008F2BF): errorString = "fatal error (internal error). See C:\\XError.log for details"; break;

                // These codes report failures to load external libraries or to create and set up
                // the project database.
                case unchecked((int)0xE008F335): errorString = "dynamic loading of external linker library failed"; break;
                case unchecked((int)0xE008F336): errorString = "dynamic loading of external timing calculation library failed"; break;
                case unchecked((int)0xE008F33F): errorString = "creation of Project database failed"; break;
                case unchecked((int)0xE008F340): errorString = "initialisation of Project database failed"; break;
                // 0xE0082385 and 0xE0082386 sit beside the 0xE0084385 group but are separate
                // labels with different texts.
                case unchecked((int)0xE0082385): errorString = "external generator application not found"; break;

                // The 0xE00843xx and 0xA00843xx cases cover reading a ConciseDCF file and matching
                // its devices and NodeIDs against the project.
                case unchecked((int)0xE0084385): errorString = "given ConciseDCF not found"; break;
                case unchecked((int)0xE0084386): errorString = "given ConciseDCF incomplete"; break;
                case unchecked((int)0xE0082386): errorString = "cannot create/access ConciseDCF file"; break;
                case unchecked((int)0xE0084387): errorString = "given ConciseDCF corrupt"; break;
                case unchecked((int)0xE0088385): errorString = "COBD Profile Database not found"; break;
                case unchecked((int)0xA0084388): errorString = "given device key not found in catalog"; break;
                case unchecked((int)0xA0084389): errorString = "given device is not the same as the one present in ConciseDCF"; break;
                case unchecked((int)0xA008438F): errorString = "ConciseDCF version mismatch"; break;
                case unchecked((int)0xA0084390): errorString = "duplicate NodeID given"; break;
                case unchecked((int)0xA0084391): errorString = "given NodeID not found in ConciseDCF"; break;
                case unchecked((int)0xA0084392): errorString = "additional device in ConciseDCF"; break;
                // The 0xA008F2xx and 0xA008F32x codes cover references and NodeID range, presence
                // and access checks.
                case unchecked((int)0xA008F2C8): errorString = "Reference already present"; break;
                case unchecked((int)0xA008F2C9): errorString = "Reference not found"; break;
                case unchecked((int)0xA008F32B): errorString = "NodeID is out of range"; break;
                case unchecked((int)0xA008F32C): errorString = "NodeID already present"; break;
                case unchecked((int)0xA008F32D): errorString = "NodeID not found"; break;
                case unchecked((int)0xA008F32E): errorString = "NodeID access not allowed"; break;
                case unchecked((int)0xA00883EF): errorString = "object [1006] resp [1007] can not exist without Object [1005]"; break;
                // Several failures come in pairs that differ only by 0x8000 in the low word, such
                // as 0xA0080065 and 0xA0088065. The same holds for 0x012D–0x0133 against
                // 0x812D–0x8133, and for 0x00C9/0x00CA against 0x80C9/0x80CA. Both members of each
                // pair return the same text.
                case unchecked((int)0xA0080065): errorString = "COBID must be in range 1h..7FFh if 11bit CAN Identifiers are used"; break;
                case unchecked((int)0xA0088065): errorString = "COBID must be in range 1h..7FFh if 11bit CAN Identifiers are used"; break;
                case unchecked((int)0xA008F001): errorString = "Object Dictionary entry not existing"; break;
                case unchecked((int)0xA008F003): errorString = "Object Dictionary entry datatype mismatch"; break;
                case unchecked((int)0xA008F028): errorString = "node monitoring Object Dictionary entry is write protected"; break;
                case unchecked((int)0xA008F06E): errorString = "device has no PLC capability"; break;
                // These codes reject input values: an invalid VARIANT, an empty value, a write to
                // a read-only object, and, further down, values outside datatype or EDS limits.
                case unchecked((int)0xA008F7D0): errorString = "invalid or empty VARIANT given"; break;
                case unchecked((int)0xA0080002): errorString = "value given is empty or invalid"; break;
                case unchecked((int)0xA0080005): errorString = "object is not writeable"; break;
                // The following block covers PDO mapping rules: the object must exist and be
                // mappable, the bit lengths must match, and the PDO length must not be exceeded.
                case unchecked((int)0xA008F137): errorString = "gap in the PDO mapping detected"; break;
                case unchecked((int)0xA008012D): errorString = "object to map must exist (excluding NWVs)"; break;
                case unchecked((int)0xA008012E): errorString = "object to map must be mappable (PDOMapping=1)"; break;
                case unchecked((int)0xA008012F): errorString = "object not mappable due to datatype"; break;
                case unchecked((int)0xA0080130): errorString = "PDO Mapping entry bitlength must match datatype of object to map"; break;
                case unchecked((int)0xA0080131): errorString = "object to map access type not suitable for PDO type (RPDO, TPDO)"; break;
                case unchecked((int)0xA0080132): errorString = "PDO length exceeded"; break;
                case unchecked((int)0xA0080133): errorString = "minimum bitlength allowed is 8, Bitmapping not supported by manager"; break;
                // 0xA0080136 has no 0x8000 partner in this switch; its counterpart value would
                // fall to the default text.
                case unchecked((int)0xA0080136): errorString = "PDO is static and thus can not be written"; break;
                case unchecked((int)0xA008812D): errorString = "object to map must exist (excluding NWVs)"; break;
                case unchecked((int)0xA008812E): errorString = "object to map must be mappable (PDOMapping=1)"; break;
                case unchecked((int)0xA008812F): errorString = "object not mappable due to datatype"; break;
                case unchecked((int)0xA0088130): errorString = "PDO Mapping entry bitlength must match datatype of object to map"; break;
                case unchecked((int)0xA0088131): errorString = "object to map access type not suitable for PDO type (RPDO, TPDO)"; break;
                case unchecked((int)0xA0088132): errorString = "PDO length exceeded"; break;
                case unchecked((int)0xA0088133): errorString = "minimum bitlength allowed is 8, Bitmapping not supported by manager"; break;
                case unchecked((int)0xA00800C9): errorString = "PDO COBID must be in range 1h..7FFh if 11bit CAN Identifiers are used"; break;
                case unchecked((int)0xA00880C9): errorString = "PDO COBID must be in range 1h..7FFh if 11bit CAN Identifiers are used"; break;
                case unchecked((int)0xA00800CA): errorString = "PDO Transmission Type values 0..252 are allowed only if [1005] exists"; break;
                case unchecked((int)0xA00880CA): errorString = "PDO Transmission Type values 0..252 are allowed only if [1005] exists"; break;
                // The range checks below distinguish limits taken from the object datatype
                // (0x000B, 0x000C) from limits taken from the EDS (0x000D, 0x000E).
                case unchecked((int)0xA008F0D3): errorString = "duplicate COBID in Project due to write protected PDO COBID attribute"; break;
                case unchecked((int)0xA008000B): errorString = "value given is below the minimum possible value acc. to the object datatype"; break;
                case unchecked((int)0xA008000C): errorString = "value given is above the maximum possible value acc. to the object datatype"; break;
                case unchecked((int)0xA008000D): errorString = "value given is below the minimum possible value acc. to EDS"; break;
                case unchecked((int)0xA008000E): errorString = "value given is above the maximum possible value acc. to EDS"; break;
                case unchecked((int)0xA00883E9): errorString = "illegal object datatype"; break;
                case unchecked((int)0xA00883E8): errorString = "mandatory object is missing"; break;
                case unchecked((int)0xA00883EE): errorString = "object [1006] is mandatory for Sync Producer"; break;
                case unchecked((int)0xA00883FE): errorString = "PDO communication parameter (21h) element COBID missing"; break;
                // 0xA0081179 is the failing form for an object mapped in several RPDOs. The
                // related 0x2008117A and 0x2008117B notices above are positive and do not throw.
                case unchecked((int)0xA0081179): errorString = "an object is mapped in more than one RPDO of a node. This can not be resolved by manager"; break;
                case unchecked((int)0xA0081323): errorString = "Process Image completely used"; break;
                case unchecked((int)0xA0081324): errorString = "no more Network Variable"; break;
                // The 0xC004 group reports connection, node and dynamic channel failures. They are
                // negative as int, so each one throws in HRESULTtoException.
                case unchecked((int)0xC0040340): errorString = "invalid connection specified"; break;
                case unchecked((int)0xC0040341): errorString = "requested functionality not supported"; break;
                case unchecked((int)0xC0040342): errorString = "object is in use, can not be deleted or mapped"; break;
                case unchecked((int)0xC0040345): errorString = "node is already existing"; break;
                case unchecked((int)0xC0040346): errorString = "removing of node is not possible"; break;
                case unchecked((int)0xC0040350): errorString = "no dynamic channel is assigned to this node"; break;
                case unchecked((int)0xC0040351): errorString = "invalid or unknown data type"; break;
                case unchecked((int)0xC0040352): errorString = "all dynamic channels are used, no further object can be allocated"; break;
                case unchecked((int)0xC0040353): errorString = "dynamic object not available"; break;
                case unchecked((int)0xC0040354): errorString = "specified network variables are out of the supported process image range"; break;
                case unchecked((int)0xA0081322): errorString = "no more Manager PDO"; break;
                case unchecked((int)0xA008F7DA): errorString = "unknown or unsupported info kind given"; break;
                case unchecked((int)0xA008F321): errorString = "PDO COBID check - no more COBIDs"; break;
                // The 0xC00403xx codes from 0x01 to 0x18 describe PDO availability, size and count
                // limits, static mapping conflicts, invalid producer or consumer node IDs, and
                // memory limits.
                case unchecked((int)0xC0040301): errorString = "no TPDO is available"; break;
                case unchecked((int)0xC0040302): errorString = "no RPDO is available"; break;
                case unchecked((int)0xC0040303): errorString = "TPDO is not successfully initialized"; break;
                case unchecked((int)0xC0040304): errorString = "RPDO is not successfully initialized"; break;
                case unchecked((int)0xC0040305): errorString = "TPDO size exceeded"; break;
                case unchecked((int)0xC0040306): errorString = "RPDO size exceeded"; break;
                case unchecked((int)0xC0040307): errorString = "number of supported TPDOs exceeded"; break;
                case unchecked((int)0xC0040308): errorString = "number of supported RPDOs exceeded"; break;
                case unchecked((int)0xC0040309): errorString = "mapping of object failed due to static mapping of transmit PDO"; break;
                case unchecked((int)0xC004030A): errorString = "mapping of object failed due to static mapping of receive PDO"; break;
                case unchecked((int)0xC004030B): errorString = "mapping of object failed due to static mapping of transmit and receive PDO"; break;
                case unchecked((int)0xC004030C): errorString = "number of mapped objects in TPDO is larger than allowed"; break;
                case unchecked((int)0xC004030D): errorString = "number of mapped objects in RPDO is larger than allowed"; break;
                case unchecked((int)0xC004030E): errorString = "object mapping is not possible in producer node"; break;
                case unchecked((int)0xC004030F): errorString = "object mapping is not possible in consumer node"; break;
                case unchecked((int)0xC0040310): errorString = "unexpected node ID"; break;
                case unchecked((int)0xC0040311): errorString = "invalid producer node ID"; break;
                case unchecked((int)0xC0040312): errorString = "invalid consumer node ID"; break;
                case unchecked((int)0xC0040313): errorString = "supported granularity of producer node does not match objects to be mapped"; break;
                case unchecked((int)0xC0040314): errorString = "supported granularity of consumer node does not match objects to be mapped"; break;
                case unchecked((int)0xC0040315): errorString = "producer node does not support dynamic mapping"; break;
                case unchecked((int)0xC0040316): errorString = "consumer node does not support dynamic mapping"; break;
                case unchecked((int)0xC0040317): errorString = "maximum cumulative memory consumption of TPDO and RPDO in producer node exceeded"; break;
                case unchecked((int)0xC0040318): errorString = "maximum cumulative memory consumption of TPDO and RPDO in consumer node exceeded"; break;
                // The 0x0330–0x0333 codes split the per-cycle memory limit by TPDO or RPDO and by
                // producer or consumer node. The 0x038x codes that follow report cycle timing
                // inconsistencies.
                case unchecked((int)0xC0040330): errorString = "maximum memory available for TPDO data per EPL cycle in producer node exceeded"; break;
                case unchecked((int)0xC0040331): errorString = "maximum memory available for TPDO data per EPL cycle in consumer node exceeded"; break;
                case unchecked((int)0xC0040332): errorString = "maximum memory available for RPDO data per EPL cycle in producer node exceeded"; break;
                case unchecked((int)0xC0040333): errorString = "maximum memory available for RPDO data per EPL cycle in consumer node exceeded"; break;
                case unchecked((int)0xC0040381): errorString = "wished cycle length is too short"; break;
                case unchecked((int)0xC0040382): errorString = "node is not successfully initialized"; break;
                case unchecked((int)0xC0040383): errorString = "inconsistent values are set in NMT_CycleTiming_REC.MultiplCycleCnt_U8"; break;
                case unchecked((int)0xC0040384): errorString = "inconsistent values are set in NMT_CycleTiming_REC.PResActPayload_U16 and NMT_PResPayloadList_AU16"; break;
                case unchecked((int)0xC0040385): errorString = "inconsistent values are set in NMT_MultiplCycleAssign"; break;
                case unchecked((int)0xC0040386): errorString = "specified value is out of range"; break;

                // These two codes name internal assertions and have no wider meaning in this
                // lookup.
                case unchecked((int)0xA1CB0035): errorString = "E_BELRILOR_LINKER_FAILURE assertion (internal error)"; break;
                case unchecked((int)0xE1CB0003): errorString = "E_BELRILOR_NODE_RPROJECT assertion (internal error)"; break;

                case unchecked((int)0xA00811F4): errorString = "unable to create Object Link"; break;
                // Any unlisted value lands here, including unknown success codes such as
                // 0x20000001 and zero variants not matched above. The result is the generic text,
                // so "Unspecified failure" does not by itself prove that the code was a failure.
                default:
                    errorString = "Unspecified failure";
                    break;
            }
            // The method has no side effects and never throws; it always returns a non-null
            // string.
            return errorString;
        }

        /// <summary>
        /// This method translates the given HRESULT in an exception.
        /// </summary>
        /// <param name="hresult">The HRESULT to translate.</param>
        internal static void HRESULTtoException(int hresult)
        {
            // Two exact values are handled first; every other code is judged by the numeric
            // threshold in the default branch.
            switch (hresult)
            {
                // Zero, the plain success value, returns without building a message.
                case 0x00000000: break;// No error occured

                // Standard STG codes
                case 0x00030205:
                    // 0x00030205 is below 0x20000000, so without this case the default branch
                    // would throw a COMException for it.
                    break;

                default:
                    // Failures (negative) and plain error numbers throw; codes from 0x20000000 up are
                    // successes that carry information, such as 0x6008832C or 0x40040201.
                    if (hresult < 0x20000000)
                    {
                        // The exception carries both the looked-up text and the original code as
                        // its error code. For example, 2 throws with "File not found", 0xA0084390
                        // throws with "duplicate NodeID given", and an unknown negative value
                        // throws with "Unspecified failure".
                        throw new COMException(HRESULTtoMessage(hresult), hresult);
                    }
                    // Reaching this point means the code was at or above 0x20000000. An example is
                    // 0x6008F349, which returns quietly even though its text says the project is
                    // not yet calculated; a caller who needs that notice must call
                    // HRESULTtoMessage itself.
                    break;
            }
        }
    }
}
