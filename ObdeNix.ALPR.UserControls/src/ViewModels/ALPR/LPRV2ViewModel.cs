/*
 * Keeps a short history of license plate recognition results and decides how each new result
 * relates to an earlier one from the same vehicle. WaitNextResult can hold a detection back for
 * two seconds and then release it, unless RemoveWaitNextResult drops it first. GetPrevResult looks
 * through the twenty newest entries of an 80-slot ring buffer for a matching earlier result. For a
 * match, CheckPrevRecognitionResult may correct the travel direction, resend to the API itself, or
 * merge the pair back into the buffer. It returns false when it has handled the result in one of
 * these ways, and true when the caller is left to send it. Province names, motorbike and evening
 * checks, and an HTTP customer-plate lookup are helpers for callers.
 */
using ObdeNix.ALPR.UserControls.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.ViewModels.ALPR
{
    /// <summary>
    /// The ring buffer and the waiting list are the only per-instance state, and callers reach them
    /// through the shared Instance.
    /// </summary>
    public class LPRV2ViewModel
    {
        /// <summary>
        /// This is the ring buffer capacity. GetPrevResult searches only a quarter of it, which is
        /// the 20 newest entries.
        /// </summary>
        private const int MAX_STORAGE_RESULT = 80;
        private LicensePlateRecognitionResultQueue _resultQueue;
        /// <summary>
        /// Filled on first use by InitProvinces. Array position is the index that the province
        /// methods hand out and compare.
        /// </summary>
        private string[] _provinces;
        private static LPRV2ViewModel _instance;
        /// <summary>
        /// Guards _waitNextResultList. The list is touched from callers and from the delayed
        /// background threads started by WaitNextResult.
        /// </summary>
        private object _lockWaitNextResult = new object();
        /// <summary>
        /// Holds results parked by WaitNextResult until their two-second timer fires or
        /// RemoveWaitNextResult drops them.
        /// </summary>
        private List<LicensePlateRecognitionResult> _waitNextResultList = new List<LicensePlateRecognitionResult>();

        public LPRV2ViewModel()
        {
            _resultQueue = new LicensePlateRecognitionResultQueue(MAX_STORAGE_RESULT);
        }

        /// <summary>
        /// Each item pairs an array index with its province name, so the list order is exactly the
        /// order of _provinces.
        /// </summary>
        public List<ComboboxItem<int>> GetProvincePriotity()
        {
            if ( _provinces == null )
            {
                InitProvinces();
            }
            List<ComboboxItem<int>> result = new List<ComboboxItem<int>>();
            for ( int i = 0; i < _provinces.Length; ++i )
            {
                result.Add( new ComboboxItem<int>( i, _provinces[i] ) );
            }
            return result; 
        }

        /// <summary>
        /// Reordering or inserting names changes which name every index refers to in
        /// GetProvincePriotity and InProvincePriotity.
        /// </summary>
        private void InitProvinces()
        {
            _provinces = new string[] {
                "札幌","浜松","旭川","静岡","北九州","富士山","沼津","室蘭","出雲","函館","川崎","岡崎","伊豆","長岡","名古屋","釧路",
                "豊橋","奈良","沖縄","長野","八戸","横浜","湘南","多摩","上越","八王子","品川","大宮","一宮","岐阜",
                "とちぎ","苫小牧","帯広","福岡","秋田","山形","下関","大阪","三重","江東","野田","相模","水戸","尾張小牧","千葉",
                "川口","市川","和泉","川越","練馬","足立","福山","神戸","三河","石川","弘前","仙台","堺","松戸","袖ヶ浦",
                "栃木","香川","杉並","岩手","大分","所沢","富山","熊本","知床","福井","山梨","郡山","佐世保","宇都宮","滋賀","宮城",
                "福島","板橋","豊田","飛鳥","京都","春日部","北見","久留米","筑豊","姫路","なにわ","飛騨","春日井","鈴鹿","那須","鹿児島",
                "越谷","つくば","熊谷","前橋","群馬","高崎","倉敷","和歌山","広島","習志野","松本","会津","土浦","金沢","庄内","山口",
                "白河","伊勢志摩","四日市","長崎","盛岡","市原","世田谷","青森","佐賀","いわき","新潟","島根","岡山","徳島","愛媛",
                "宮崎","成田","柏","高知","鳥取","平泉","船橋","諏訪","葛飾","奄美","高松","南信州"
            };
        }

        /// <summary>
        /// index must lie within 0 to _provinces.Length - 1, or the array access throws
        /// IndexOutOfRangeException.
        /// </summary>
        public bool InProvincePriotity(string province, int index)
        {
            if (_provinces == null)
            {
                InitProvinces();
            }
            return _provinces [index] == province;
        }

        /// <summary>
        /// Returns true when the result has been parked for delayed release, and false when it
        /// should be handled at once.
        /// </summary>
        public bool WaitNextResult(LicensePlateRecognitionResult recognitionResult)
        {
            // Results with no plate are never parked. Neither are results already flagged as
            // waiting (so a second call returns false), nor results with more than two analyses.
            if ( recognitionResult.notFoundPlate || recognitionResult.isWaitNextDetectionResult 
                || recognitionResult.analyzeResults.Count > 2 )
            {
                return false;
            }

            // Waiting only applies to cameras with motion direction detection turned on and a
            // direction other than NONE.
            var vaSetting = GlobalProvider.cameraProvider.GetVASetting(recognitionResult.cameraId);
            if ( !vaSetting.EnableMotionDirectionDetect || vaSetting.MotionDirection == MOTION_DIRECTION_ENUM.NONE )
            {
                return false;
            }

            // Two plates more than 70 apart vertically, with either one isVN at confidence 0.9 or
            // above, count as decided and are not held back.
            if ( recognitionResult.analyzeResults.Count == 2 
                && Math.Abs( recognitionResult.analyzeResults[0].y - recognitionResult.analyzeResults[1].y ) > 70 )
            {
                foreach ( var anResult in recognitionResult.analyzeResults )
                {
                    if ( anResult.isVN && anResult.confidence >= 0.9f )
                    {
                        return false;
                    }
                }
            }

            // The flag and the list entry are set together under the lock, so the timer thread and
            // RemoveWaitNextResult see a consistent state.
            lock ( _lockWaitNextResult )
            {
                recognitionResult.isWaitNextDetectionResult = true;
                _waitNextResultList.Add( recognitionResult );
            }

            // After 2000 ms the thread releases the result only if it is still in the list.
            // Removal by RemoveWaitNextResult in the meantime cancels it.
            new BackgroundThread( () =>
            {
                Thread.Sleep( 2000 );
                if ( GlobalProvider.DebugCamera )
                {
                    CSWrapperClass.CSWrapperFuntion( CS_MSG_ENUM.CS_PROCESS_DEBUG, "Wait next result 2s " + recognitionResult.detectedSessionId + " - " + recognitionResult.licensePlateNumber );
                }
                bool needPush = false;
                // The check and the removal share one lock, so the result is sent at most once
                // even if RemoveWaitNextResult runs at the same moment.
                lock ( _lockWaitNextResult )
                {
                    needPush = ( _waitNextResultList.Find( x => x == recognitionResult ) != null );
                    if ( needPush )
                    {
                        _waitNextResultList.Remove( recognitionResult );
                    }
                }
                if ( needPush )
                {
                    // The delayed release reports CS_PROCESS_DONE with the same result object that
                    // was parked.
                    CSWrapperClass.CSWrapperFuntion( CS_MSG_ENUM.CS_PROCESS_DONE, recognitionResult );
                }
            } ).Start();
            return true;
        }

        /// <summary>
        /// Matches on licensePlateNumberSearch, not on identity. Every parked entry with that
        /// search string is dropped, and its pending timer then finds nothing to send.
        /// </summary>
        public void RemoveWaitNextResult(LicensePlateRecognitionResult recognitionResult)
        {
            lock ( _lockWaitNextResult )
            {
                if ( _waitNextResultList.Count > 0 )
                {
                    _waitNextResultList.RemoveAll( x => x.licensePlateNumberSearch == recognitionResult.licensePlateNumberSearch );
                }
            }
        }

        /// <summary>
        /// Results with no plate are never stored. analyzeResults is cleared on the result before
        /// it is wrapped with its transaction id, per-direction sent flags and image path.
        /// </summary>
        public void PushResult(LicensePlateRecognitionResult result, string transactionId, bool isSendCheckInAPI, bool isSendCheckoutAPI, string fullImgPath)
        {
            if ( result.notFoundPlate )
            {
                return;
            }
            result.analyzeResults = null;
            _resultQueue.Push( new LicensePlateRecognitionResultEx( result, transactionId, isSendCheckInAPI, isSendCheckoutAPI, fullImgPath ) );
        }

        /// <summary>
        /// Re-pushing a wrapper that is already stored makes it the newest entry, and the same
        /// object can then occupy two slots.
        /// </summary>
        public void PushResult(LicensePlateRecognitionResultEx result)
        {
            _resultQueue.Push( result );
        }

        /// <summary>
        /// prevResult stays null and the method returns true when there is no plate or no match
        /// among the 20 newest entries. Otherwise the return value is what
        /// CheckPrevRecognitionResult decides.
        /// </summary>
        public bool GetPrevResult(LicensePlateRecognitionResult result, out LicensePlateRecognitionResultEx prevResult)
        {
            prevResult = null;
            if ( result.notFoundPlate )
            {
                return true;
            }
            // StartLoop points the read cursor at the newest slot. Each Pop then walks one step
            // back in time, wrapping past slot 0.
            _resultQueue.StartLoop();
            for ( int i = 0; i < MAX_STORAGE_RESULT/4; ++i )
            {
                var resultPop = _resultQueue.Pop();
                // Slots not yet written come back null and are skipped. The first (newest) match
                // wins.
                if ( resultPop != null && CompareTwoRecognitionResult( resultPop, result ) )
                {
                    prevResult = resultPop;
                    bool isNeedApi = CheckPrevRecognitionResult( resultPop, result );
             
                    Global.WriteDebugLog( string.Format("Found prev result: plate = {0}, conf = {1}, id = {2} - cur result: plate = {3}, id = {4}, conf = {5}, ret: {6}",
                        prevResult.Result.licensePlateNumberSearch, prevResult.Result.confidence, prevResult.Result.detectedSessionId,
                        result.licensePlateNumberSearch, result.detectedSessionId, result.confidence, isNeedApi.ToString()) );
                        
                    return isNeedApi;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false when the current result was resent here, merged into the buffer, or
        /// dropped in favour of an earlier sent result. Returns true, sometimes after clearing a
        /// sent flag on the earlier entry, when the caller should send it.
        /// </summary>
        private bool CheckPrevRecognitionResult(LicensePlateRecognitionResultEx prevResult, LicensePlateRecognitionResult result)
        {
            // A forced resend or a decision to keep the earlier sent result ends processing here.
            // In the second case nothing is pushed.
            if ( ForceSendToAPI( prevResult, result ) )
            {
                return false;
            }

            //新の検知結果の方向・プレートが一緒、信頼度が前の結果より低いが、APIに送信済み
            if ( result.confidence < prevResult.Result.confidence && result.inDirection == prevResult.Result.inDirection
                && result.licensePlateNumberSearch == prevResult.Result.licensePlateNumberSearch )
            {
                // Only merges when the earlier result was already sent for the current direction.
                // Otherwise it falls through to the direction checks.
                if ( (result.inDirection && prevResult.SendCheckInToAPI) || (!result.inDirection && prevResult.SendCheckOutToAPI) )
                {
                    return CheckAndPushPrevResult( prevResult, result );
                }
            }
            
            var apiSetting = CameraSettingViewModel.Instance.GetCameraApiSetting( result.cameraId, result.inDirection );

            // The difference is divided by 1000 with integer division before comparing with the
            // Global minimum. For example, 4500 becomes 4.
            var totalSec = (result.timeSeconds - prevResult.Result.timeSeconds)/1000;
            // An outgoing reading soon after an incoming one that moved more than once and was not
            // mostly standing still is treated as incoming.
            if ( !result.inDirection && prevResult.Result.inDirection
                && totalSec < (uint)Global.MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION && prevResult.Result.numOfMove > 1 && prevResult.Result.standStillConf < 60 )
            {// --> in direction
                result.inDirection = prevResult.Result.inDirection;
            }
            else if ( prevResult.Result.numOfMove > result.numOfMove )
            {
                // When the earlier result saw more movement, its direction is adopted if the
                // readings are close in time, or the current one moved fewer than 5 times, or it
                // mostly stood still.
                if ( totalSec < (uint)Global.MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION 
                    || result.numOfMove < 5 || result.standStillConf > 30 )
                {
                    // An outgoing current result always takes the earlier direction. An incoming
                    // one keeps its own direction only with strong movement evidence: more than 6
                    // moves with standStillConf under 30, or more than 2 with standStillConf under
                    // 5.
                    if ( !result.inDirection
                        || ( !( result.numOfMove > 6 && result.standStillConf < 30 )
                        && !( result.numOfMove > 2 && result.standStillConf < 5 ) ) )
                    {
                        result.inDirection = prevResult.Result.inDirection;
                    }
                }
            }

            // A result that fails the API thresholds, or has a part below 60 from the other
            // server, is merged rather than sent.
            if ( !CheckIsValidSendToAPI(result, apiSetting) || HasLowConf( result, 60 ) )
            {
                return CheckAndPushPrevResult( prevResult, result );
            }
            else if ( !result.inDirection && result.standStillConf > 30 && prevResult.Result.inDirection && prevResult.SendCheckInToAPI )
            {
                // An outgoing reading that is mostly standing still after a sent check-in is
                // folded into the earlier entry instead of producing a checkout.
                return CheckAndPushPrevResult( prevResult, result );
            }
            else if (  ( ( result.inDirection && !prevResult.SendCheckInToAPI ) || ( !result.inDirection && !prevResult.SendCheckOutToAPI ) ) )
            {
                // Nothing was sent yet for this direction, so the caller may send the current
                // result.
                return true;
            }
            else if ( prevResult.Result.licensePlateNumberSearch != result.licensePlateNumberSearch && IsNeedResendCheckInAPI( result, prevResult ) )
            {
                // Clearing the flag on the stored entry lets the corrected plate be sent again for
                // the same direction.
                if ( result.inDirection )
                {
                    prevResult.SendCheckInToAPI = false;
                }
                else
                {
                    prevResult.SendCheckOutToAPI = false;
                }
                return true;
            }
            else if ( prevResult.Result.inDirection != result.inDirection && totalSec > (uint)Global.MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION )
            {
                // An opposite-direction reading beyond the minimum gap is a new transaction, so
                // the flag for the new direction is reopened.
                if ( result.inDirection )
                {
                    prevResult.SendCheckInToAPI = false;
                }
                else
                {
                    prevResult.SendCheckOutToAPI = false;
                }
                return true;
            }
            return CheckAndPushPrevResult( prevResult, result );
        }

        /// <summary>
        /// The minimum settings are percentages and confidence is a fraction. For example,
        /// MinConfidenceCheckInAPI 80 becomes 0.8, so an incoming 0.75 is rejected.
        /// </summary>
        private bool CheckIsValidSendToAPI(LicensePlateRecognitionResult result, APIAndServerSetting apiSetting)
        {
            if ( result.inDirection && result.confidence < apiSetting.MinConfidenceCheckInAPI/100f )
            {
                return false;
            }
            if ( !result.inDirection && result.confidence < apiSetting.MinConfidenceCheckOutAPI/100f )
            {            
                return false;
            }
            // Per-part confidences are checked only when the plate parts and their confidences are
            // present. Otherwise overall confidence decides alone.
            if ( result.jpLP != null && result.jpLP.liscensePlatePartConfs != null 
                && !APIAndServerSettingViewModel.Instance.IsValidConfidenceParts( apiSetting, result.inDirection, result.jpLP.liscensePlatePartConfs ) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies only to an identical search string. It returns true either after resending under
        /// the earlier transaction id or when KeepPrevResult says the earlier sent result should
        /// stand.
        /// </summary>
        private bool ForceSendToAPI(LicensePlateRecognitionResultEx prevResult, LicensePlateRecognitionResult result)
        {
            if ( prevResult.Result.licensePlateNumberSearch != result.licensePlateNumberSearch )
            {
                return false;
            }
            UInt64 totalSeconds = result.timeSeconds - prevResult.Result.timeSeconds;
            // When a direction was detected but the movement is weak, the decision falls to
            // KeepPrevResult. Weak means not (standStillConf 0 with more than 3 moves) and not (5
            // or more moves with standStillConf at most 35).
            if ( result.hasDirection && !( result.standStillConf == 0 && result.numOfMove > 3 ) && !( result.numOfMove >= 5 && result.standStillConf <= 35 ) )
            {
                return KeepPrevResult( prevResult, totalSeconds );
            }
            else if ( (prevResult.Result.inDirection == result.inDirection &&  totalSeconds > (uint)Global.MIN_TIME_BETWEEN_TRANSACTION_SAM_DIRECTION*1000 )
                || (prevResult.Result.inDirection != result.inDirection && totalSeconds > (uint)Global.MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION*1000) )
            {//force push to next server va
                // The image is saved and the API is called under the earlier transaction id, so
                // the resend continues that transaction.
                var fullImgPath = StorageRecordSettingViewModel.Instance.SaveFullImagePath( result, prevResult.TransactionId );
                Global.WriteDebugLog( string.Format( "Resend to API {0} image {1}", result.detectedSessionId, fullImgPath ) );
                VisitCustomerViewModel.Instance.SendToAPI( prevResult.TransactionId, fullImgPath, string.Empty, result );
                // The resent result is stored with the earlier entry's sent flags, so later
                // matches see the same send state.
                PushResult( result, prevResult.TransactionId, prevResult.SendCheckInToAPI, prevResult.SendCheckOutToAPI, fullImgPath );
                return true;
            }
            return KeepPrevResult( prevResult, totalSeconds );
        }

        /// <summary>
        /// Returns true only when the earlier result was already sent for its own direction, within
        /// a 3000 gap, and it either had no direction or strong movement (more than 8 moves with
        /// standStillConf under 20).
        /// </summary>
        private bool KeepPrevResult(LicensePlateRecognitionResultEx prevResult, UInt64 totalSeconds)
        {
            if ( totalSeconds > 3000 )
            {
                return false;
            }
            if ( !prevResult.Result.hasDirection || ( prevResult.Result.numOfMove > 8 && prevResult.Result.standStillConf < 20 ) )
            {
                return !prevResult.Result.inDirection ? prevResult.SendCheckOutToAPI : prevResult.SendCheckInToAPI;
            }
            return false;
        }

        /// <summary>
        /// Picks which of the two readings stays in the buffer as the newest entry. It always
        /// returns false, because the result has been absorbed here.
        /// </summary>
        private bool CheckAndPushPrevResult(LicensePlateRecognitionResultEx prevResult, LicensePlateRecognitionResult result)
        {
            // Keeps the earlier result if the current one has a weak other-server part under 65,
            // or the earlier one wins the part comparison. Its time is refreshed, and it takes the
            // direction of whichever reading moved more.
            if ( HasLowConf( result, 65 ) || CompareJPConf( prevResult.Result, result ) )
            {
                prevResult.Result.timeSeconds = result.timeSeconds;
                if ( prevResult.Result.numOfMove < result.numOfMove )
                {
                    prevResult.Result.inDirection = result.inDirection;
                    prevResult.Result.numOfMove = result.numOfMove;
                }
                PushResult( prevResult );
            }
            else if ( HasLowConf( prevResult.Result, 65 ) || CompareJPConf( result, prevResult.Result ) )
            {
                // Keeps the current result under the earlier transaction id, flags and image path,
                // borrowing the earlier direction and move count if that reading moved more.
                if ( prevResult.Result.numOfMove > result.numOfMove )
                {
                    result.inDirection = prevResult.Result.inDirection;
                    result.numOfMove = prevResult.Result.numOfMove;   
                }
                PushResult( result, prevResult.TransactionId, prevResult.SendCheckInToAPI, prevResult.SendCheckOutToAPI, prevResult.FullImgPath );
            }
            else if ( prevResult.Result.numOfMove > result.numOfMove )
            {
                // No part comparison decided it, so the earlier result with more movement stays,
                // with refreshed time. It takes the current plate parts only if its own are weak
                // and the current ones are not.
                prevResult.Result.timeSeconds = result.timeSeconds;
                if ( HasLowConf( prevResult.Result ) && !HasLowConf( result ) )
                {
                    prevResult.Result.jpLP = result.jpLP;
                }
                PushResult( prevResult );
            }        
            else
            {
                // Otherwise the current result replaces it, still under the earlier transaction,
                // flags and image path.
                PushResult( result, prevResult.TransactionId, prevResult.SendCheckInToAPI, prevResult.SendCheckOutToAPI, prevResult.FullImgPath );
            }
            return false;
        }

        /// <summary>
        /// Returns true when fresult beats lresult on all plate parts but at most one. Results from
        /// different sources, or without plate parts, never compare.
        /// </summary>
        private bool CompareJPConf(LicensePlateRecognitionResult fresult, LicensePlateRecognitionResult lresult)
        {
            if ( fresult.useOtherServerVA != lresult.useOtherServerVA )
            {
                return false;
            }
            if ( fresult.jpLP == null || lresult.jpLP == null )
            {
                return false;
            }
            float addSubTotal = 0;
            // The wider plate gets a bonus in confidence points. For widths 100 and 60: 60 percent
            // gives 1 - 0.6 - 0.15 = 0.25, which is 25 points. Widths 100 and 90 give a negative
            // value that is clamped to 0.
            if ( fresult.jpLP.width > 0 && lresult.jpLP.width > 0 )
            {
                var maxWidth = fresult.jpLP.width > lresult.jpLP.width ? fresult.jpLP.width : lresult.jpLP.width;
                float percent = (fresult.jpLP.width < lresult.jpLP.width ? fresult.jpLP.width : lresult.jpLP.width) * 100.0f/maxWidth;
                float addSub = 1 - percent*1.0f/100 - 0.15f;
                if ( addSub < 0 )
                {
                    addSub = 0;
                }
                addSub = addSub*100;
                if ( fresult.jpLP.width > lresult.jpLP.width )
                {
                    addSubTotal = addSub;
                }
                else
                {
                    addSubTotal = -addSub;
                }
            }

            // With four parts, fresult must win at least three. The count runs over fresult's
            // parts, so both confidence arrays must be at least that long.
            short totalCompare = 0;
            for ( short i = 0; i < fresult.jpLP.liscensePlateParts.Length; ++i )
            {
                if ( fresult.jpLP.liscensePlatePartConfs[i] + addSubTotal > lresult.jpLP.liscensePlatePartConfs[i] )
                {
                    ++totalCompare;
                }
            }
            return totalCompare >= fresult.jpLP.liscensePlateParts.Length - 1;
        }

        /// <summary>
        /// Only other-server results with plate parts can be low. Any single part confidence below
        /// minConf makes the whole result low.
        /// </summary>
        private bool HasLowConf(LicensePlateRecognitionResult result, float minConf = 65)
        {
            if ( !result.useOtherServerVA || result.jpLP == null )
            {
                return false;
            }
            foreach ( var conf in result.jpLP.liscensePlatePartConfs )
            {
                if ( conf < minConf )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether the stored entry and the current result are the same vehicle. The gap
        /// must be at most 120000, and both must come from the same source.
        /// </summary>
        private bool CompareTwoRecognitionResult(LicensePlateRecognitionResultEx prevResult, LicensePlateRecognitionResult result)
        {
            UInt64 totalSec = result.timeSeconds - prevResult.Result.timeSeconds;
            if ( totalSec > 120000 )
            {
                return false;
            }

            if ( result.useOtherServerVA != prevResult.Result.useOtherServerVA )
            {
                return false;
            }

            // An identical search string matches at once, before any part or character comparison.
            if ( result.licensePlateNumberSearch == prevResult.Result.licensePlateNumberSearch )
            {
                return true;
            }

            if ( result.useOtherServerVA )
            {
                if ( result.jpLP == null || prevResult.Result.jpLP == null )
                {
                    return false;
                }

                // When part 3 is read with over 85 confidence on both sides and still differs,
                // they are different vehicles.
                if ( result.jpLP.liscensePlatePartConfs[3] > 85 && prevResult.Result.jpLP.liscensePlatePartConfs[3] > 85
                    && result.jpLP.liscensePlateParts[3] != prevResult.Result.jpLP.liscensePlateParts[3]  )
                {
                    return false;
                }

                bool isContainCode = false;
                short total = 0;
                // Counts parts read with over 70 confidence on both sides and equal. isContainCode
                // records whether part 3 was among them.
                for ( short i = 0; i < result.jpLP.liscensePlateParts.Length; ++i )
                {
                    if ( result.jpLP.liscensePlatePartConfs[i] > 70 && prevResult.Result.jpLP.liscensePlatePartConfs[i] > 70 )
                    {
                        if ( result.jpLP.liscensePlateParts[i] == prevResult.Result.jpLP.liscensePlateParts[i] )
                        {
                            if ( i == 3 )
                            {
                                isContainCode = true;
                            }
                            ++total;
                        }
                    }
                }

                // At most one part may be uncounted, and the gap must be under 30000.
                if ( total >= result.jpLP.liscensePlatePartConfs.Length - 1 && totalSec < 30000 ) 
                {
                    if ( !isContainCode )
                    {
                        // Left padding aligns the codes by their last characters. For example,
                        // "1234" and "1284" match at three positions and pass, while " 123" and
                        // "1234" match at none.
                        string strCode1 = prevResult.Result.jpLP.liscensePlateParts[3].PadLeft(4, ' ');
                        string strCode2 = result.jpLP.liscensePlateParts[3].PadLeft(4, ' ');
                        short total1 = 0;
                        for ( short i = 0; i < 4; ++i )
                        {
                            if ( strCode1[i] != ' ' && strCode2[i] != ' ' && strCode1[i] == strCode2[i] )
                            {
                                ++total1;
                            }
                        }
                        if ( total1 >= 2 )
                        {
                            return true;
                        }
                        return false;
                    }
                    return true;
                } 
                else
                {
                    // Fallback counts only indices other than 0 and 2. For a four-part plate, both
                    // parts 1 and 3 must match with over 85 confidence on both sides within 10000.
                    total = 0;
                    for ( short i = 0; i < result.jpLP.liscensePlateParts.Length; ++i )
                    {
                        switch ( i )
                        {
                            case 0:  
                            case 2:
                                break;
                            default:
                            {
                                if ( result.jpLP.liscensePlatePartConfs[i] > 85 && prevResult.Result.jpLP.liscensePlatePartConfs[i] > 85
                                    && result.jpLP.liscensePlateParts[i] == prevResult.Result.jpLP.liscensePlateParts[i] )
                                {
                                    ++total;
                                }
                                break;
                            }
                         }
                    }
                    if ( total >= 2 && totalSec < 10000 )
                    {
                        return true;
                    }
                    return false;
                }
            }
            else
            {
                // When the overall confidences differ by more than 0.3, the two readings are
                // treated as different.
                if ( (prevResult.Result.confidence > result.confidence ? prevResult.Result.confidence - result.confidence : result.confidence - prevResult.Result.confidence) > 0.3f )
                {
                    return false;
                }
                return CompareTwoRecognitionResultByLicensePlate( result.licensePlateNumberSearch, prevResult.Result.licensePlateNumberSearch, result.confidence, prevResult.Result.confidence, totalSec );
            }
        }

        /// <summary>
        /// Fuzzy match of two differing search strings, tolerating a dropped or extra character.
        /// Both strings must be longer than 4 characters.
        /// </summary>
        private bool CompareTwoRecognitionResultByLicensePlate(string licensePlateSearch, string preLicensePlate, float conf, float prevConf, UInt64 totalSec)
        {
            if ( licensePlateSearch.Length <= 4 || preLicensePlate.Length <= 4 )
            {
                return false;
            }

            // Within 15000, equal first three and last three characters are enough.
            if ( totalSec < 15000 &&  licensePlateSearch.Substring(0, 3) == preLicensePlate.Substring(0, 3) && licensePlateSearch.Substring( licensePlateSearch.Length - 3 ) == preLicensePlate.Substring( preLicensePlate.Length - 3 )  )
            {
                return true;
            }

            // Within 3000, strings longer than 6 match on equal first two and last four
            // characters.
            if ( totalSec < 3000 && licensePlateSearch.Length > 6 && preLicensePlate.Length > 6 && licensePlateSearch.Substring(0, 2) == preLicensePlate.Substring(0, 2) && licensePlateSearch.Substring( licensePlateSearch.Length - 4 ) == preLicensePlate.Substring( preLicensePlate.Length - 4 )  )
            {
                return true;
            }

            if ( totalSec > 15000 )
            {
                return false;
            }

            int preLen = preLicensePlate.Length;
            int curLen = licensePlateSearch.Length;
                        
            // Two confident readings of equal length that still differ are taken as different
            // plates.
            if ( conf > 0.9f && prevConf > 0.9f && preLen == curLen )
            {
                return false;
            }

            int total = 0;
            int x = 0;
            int y = 0;

            // When the stored string is longer, x advances every step. A first mismatch skips only
            // its character, and a second mismatch also advances y. For example, "AXBC123" against
            // "ABC124" skips X and counts 5 matches, which reaches 6 - 2 and passes.
            if ( preLen > curLen )
            {
                bool bAdd = true;
                for ( int i = 0; i < 20; ++i )
                {
                    if ( preLicensePlate[x] == licensePlateSearch[y] )
                    {
                        ++y;
                        ++total;
                    }
                    else if ( bAdd )
                    {
                        bAdd = false;
                    }
                    else
                    {
                        bAdd = true;
                        ++y;
                    }
                    ++x;
                    if ( x == preLen || y == curLen )
                    {
                        break;
                    }
                }
            }
            else if ( preLen == curLen )
            {
                // Equal lengths compare position by position, without skipping.
                for ( int i = 0; i < 20; ++i )
                {
                    if ( preLicensePlate[x] == licensePlateSearch[y] )
                    {
                        ++total;
                    }
                    ++x;
                    ++y;
                    if ( x == preLen || y == curLen )
                    {
                        break;
                    }
                }
            }
            else
            {
                // Mirror of the first branch for a longer current string: y advances every step,
                // and x advances on matches or every second mismatch.
                bool bAdd = true;
                for ( int i = 0; i < 20; ++i )
                {
                    if ( preLicensePlate[x] == licensePlateSearch[y] )
                    {
                        ++x;
                        ++total;
                    }
                    else if ( bAdd )
                    {
                        bAdd = false;
                    }
                    else
                    {
                        bAdd = true;
                        ++x;
                    }
                    ++y;
                    if ( x == preLen || y == curLen )
                    {
                        break;
                    }
                }
            }
            // At most two characters of the current string may go unmatched. Each loop is capped
            // at 20 steps.
            return total >= licensePlateSearch.Length - 2;
        }

        /// <summary>
        /// Returns true when the current differing reading is better than the earlier sent one, so
        /// the caller reopens its sent flag.
        /// </summary>
        public bool IsNeedResendCheckInAPI(LicensePlateRecognitionResult result, LicensePlateRecognitionResultEx prevResult)
        {
            if ( result.jpLP == null || prevResult.Result.jpLP == null )
            {
                // Without plate parts on both sides, or when either side is not isOwnerServer,
                // overall confidence alone decides.
                return result.confidence > prevResult.Result.confidence;
            }

            if (  !result.jpLP.isOwnerServer  ||  !prevResult.Result.jpLP.isOwnerServer  )
            {
                return result.confidence > prevResult.Result.confidence;
            }
            // A shorter part 1 in the current reading is never preferred.
            if ( result.jpLP.liscensePlateParts[1].Length < prevResult.Result.jpLP.liscensePlateParts[1].Length )
            {
                return false;
            }

            // Any current part below 65 rules the current reading out. Any earlier part below 65,
            // with the current all at 65 or above, favours it.
            foreach ( var conf1 in result.jpLP.liscensePlatePartConfs )
            {
                if ( conf1 < 65 )
                {
                    return false;
                }
            }

            foreach ( var conf2 in prevResult.Result.jpLP.liscensePlatePartConfs )
            {
                if ( conf2 < 65 )
                {
                    return true;
                }
            }

            float addSubTotal = 0;
            // Here the width bias is a fraction added to confidence, not points. For widths 80 and
            // 100: 1 - 0.8 - 0.15 = 0.05.
            if ( result.jpLP.width > 0 && prevResult.Result.jpLP.width > 0 )
            {
                var maxWidth = result.jpLP.width > prevResult.Result.jpLP.width ? result.jpLP.width : prevResult.Result.jpLP.width;
                float percent = (result.jpLP.width < prevResult.Result.jpLP.width ? result.jpLP.width : prevResult.Result.jpLP.width) * 100.0f/maxWidth;
                float addSub = 1 - percent*1.0f/100 - 0.15f;
                if ( addSub < 0 )
                {
                    addSub = 0;
                }

                if ( result.jpLP.width > prevResult.Result.jpLP.width )
                { 
                    addSubTotal = addSub;
                    // The bias toward the wider current plate is removed when the earlier plate
                    // was already wide (over 120) and more than 0.02 more confident. It is cut by
                    // 0.2, with a floor of 0, when the earlier plate was over 100.
                    if ( prevResult.Result.jpLP.width > 120 && prevResult.Result.confidence - 0.02f > result.confidence )
                    {
                        addSubTotal = 0;
                    } 
                    else if ( prevResult.Result.jpLP.width > 100 && prevResult.Result.confidence - 0.02f > result.confidence )
                    {
                        addSubTotal -= 0.2f;
                        if ( addSubTotal < 0 )
                        {
                            addSubTotal = 0;
                        }
                    }
                }
                else
                {
                    addSubTotal = -addSub;
                    // Mirror case: the penalty for a narrower current plate is lifted when the
                    // current plate is wide and clearly more confident.
                    if ( result.jpLP.width > 120 && result.confidence - 0.02f > prevResult.Result.confidence )
                    {
                        addSubTotal = 0;
                    }
                    else if ( result.jpLP.width > 100 && result.confidence - 0.02f > prevResult.Result.confidence )
                    {
                        addSubTotal += 0.2f;
                        if ( addSubTotal > 0 )
                        {
                            addSubTotal = 0;
                        }
                    }
                }
            }
            
            // A plate whose parts are all at 83 or above and that is more than 5 wider wins
            // outright, before the biased confidence comparison.
            if (IsAllConfPartsIsGood(result.jpLP.liscensePlatePartConfs) && result.jpLP.width > prevResult.Result.jpLP.width + 5 )
            {
                return true;
            } else if ( IsAllConfPartsIsGood(prevResult.Result.jpLP.liscensePlatePartConfs) && prevResult.Result.jpLP.width > result.jpLP.width + 5 )
            {
                return false;
            }
            else if ( (result.confidence + addSubTotal) > prevResult.Result.confidence )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty array counts as good.
        /// </summary>
        private bool IsAllConfPartsIsGood(float[] confParts)
        {
            foreach ( var conf1 in confParts )
            {
                if ( conf1 < 83 )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only incoming readings from this source with a plate and at most 10 moves qualify, and
        /// only from 17:15 local time on.
        /// </summary>
        public bool IsMotorbike(LicensePlateRecognitionResult recognitionResult)
        {
            if ( recognitionResult.notFoundPlate || !recognitionResult.inDirection || recognitionResult.useOtherServerVA || recognitionResult.numOfMove > 10 )
            {
                return false;
            }
            int hour = DateTime.Now.Hour;
            if ( hour < 17 )
            {
                return false;
            }
            else if ( hour == 17 )
            {
                if ( DateTime.Now.Minute < 15 )
                {
                    return false;
                }
            }
            // Qualifies when licensePlateNumber has exactly two hyphens, which split it into three
            // pieces.
            return recognitionResult.licensePlateNumber.Split( new char[]{ '-' } ).Length == 3;
        }

        /// <summary>
        /// Only local times from 17:15 until midnight return true. Hours 0 to 16 count as not
        /// night.
        /// </summary>
        public bool IsNight()
        {
            int hour = DateTime.Now.Hour;
            if ( hour < 17 )
            {
                return false;
            }
            else if ( hour == 17 )
            {
                if ( DateTime.Now.Minute < 15 )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Posts the plates with the customer-info encoding, content type and proxy settings, a
        /// 5000 timeout and no authentication. Returns null on any failure or empty answer.
        /// </summary>
        public string GetLicensePlateWithCustInfo(string licensePlates, string apiUrl)
        {
            var contentEncoding = APIAndServerSettingViewModel.Instance.Setting.HttpContentEncodingGetCustomerInfo;
            var contentType = APIAndServerSettingViewModel.Instance.Setting.HttpContentTypeGetCustomerInfo;
            var useProxy = APIAndServerSettingViewModel.Instance.Setting.UseProxyGetCustomerInfoAPI;
            Global.WriteDebugLog( "Begin - Send to get customer api url " + apiUrl + ", licensePlate=" + licensePlates);
            var request = new {
                    licensePlate = licensePlates
                };
            var result = HttpController.SendPostRequestWithContentType( apiUrl, 
                contentType, 
                contentEncoding, 
                request, 
                timeout: 5000, 
                httpAuthType: HTTP_AUTH_TYPE.NONE,
                useSystemProxy: useProxy);
            Global.WriteDebugLog( "End - Send to get customer api url " + result.Data.ToString() );

            if ( result.Result == RESULT_ENUM.SUCCESS )
            {
                var apiResponse = JsonConvert2.DeserializeObject2<ApiResponse>( result.Data.ToString() );
                // A reply that does not parse, has a statusCode other than 200, or has no data
                // entries yields null rather than an empty string.
                if ( apiResponse == null || apiResponse.statusCode != 200 || apiResponse.data == null || apiResponse.data.Count == 0 )
                {
                    return null;
                }
                // Removes duplicate plates while keeping first-seen order. For example, A, B, A
                // becomes "A,B".
                List<string> lstLPs = new List<string>();
                foreach ( var info in apiResponse.data )
                {
                    if ( !lstLPs.Contains( info.T400_F003_PLATE ) )
                    {
                        lstLPs.Add( info.T400_F003_PLATE );
                    }
                }
                return String.Join( ",", lstLPs );
            }
            return null;
        }

        /// <summary>
        /// Pairs a result with its transaction id, per-direction sent flags and saved image path.
        /// CheckPrevRecognitionResult clears these flags to allow a resend.
        /// </summary>
        public class LicensePlateRecognitionResultEx
        {
            public LicensePlateRecognitionResult Result;
            public bool SendCheckInToAPI;
            public bool SendCheckOutToAPI;
            public string TransactionId;
            public string FullImgPath;
            public LicensePlateRecognitionResultEx(LicensePlateRecognitionResult result)
            {
                Result = result;
            }

            public LicensePlateRecognitionResultEx(LicensePlateRecognitionResult result, string transactionId, bool sendCheckInAPI, bool sendCheckoutAPI, string fullImgPath)
            {
                Result = result;
                TransactionId = transactionId;
                SendCheckInToAPI = sendCheckInAPI;
                SendCheckOutToAPI = sendCheckoutAPI;
                FullImgPath = fullImgPath;
            }
        }

        /// <summary>
        /// A fixed-size ring that never reports emptiness. Slots that were never written read as
        /// null.
        /// </summary>
        private class LicensePlateRecognitionResultQueue
        {
            private LicensePlateRecognitionResultEx[] _results;
            private int _capacity;
            private int _front;
            private int _back;

            public LicensePlateRecognitionResultQueue(int capacity)
            {
                _capacity = capacity;
                _results = new LicensePlateRecognitionResultEx[capacity];
            }

            /// <summary>
            /// _front is the next slot to write. After slot 79 it wraps to 0 and overwrites the
            /// oldest entry.
            /// </summary>
            public void Push(LicensePlateRecognitionResultEx result)
            {
                if ( _front == _capacity )
                {
                    _front = 0;
                }
                _results[_front++] = result;
            }

            /// <summary>
            /// Must be called before a series of Pop calls, which start from the most recent Push.
            /// </summary>
            public void StartLoop()
            {
                _back = _front;
            }

            /// <summary>
            /// Walks backwards from _back, wrapping from slot 0 to the last slot, and does not stop
            /// after one full cycle.
            /// </summary>
            public LicensePlateRecognitionResultEx Pop()
            {
                if ( _back == 0 )
                {
                    _back = _capacity;
                }
                return _results[--_back];
            }
        }

        /// <summary>
        /// Mirrors the JSON reply of the customer-info API. Only statusCode and the plate field of
        /// each data entry are read.
        /// </summary>
        private class ApiResponse
        {
            public int statusCode {get;set;}
            public List<LicensePlateWithCustInfoResult> data {get;set;}
        }

        private class LicensePlateWithCustInfoResult
        {
            public string T400_F003_PLATE {get;set;}
        }
        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public static LPRV2ViewModel Instance { get { return _instance ?? ( _instance = new LPRV2ViewModel()); } }
    }
}
