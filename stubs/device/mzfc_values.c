/* Stand-in for the phone's native UI layer, MZFCWrapper.dll (not part of the SDK): the entry
 * points that only keep what they are given. A setter keeps its values under its own name
 * without Set, Get, Is or Enable, so the getter of the same name reads them back; a setter
 * that takes an index keeps the value for that index. Drawing calls draw nothing. */
#include "device.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
typedef struct { uint32_t c[8]; } GradientColor;

EXPORT void * ImageContainerCtor(void)
{
    Obj *o = obj_new("ImageContainer");
    return o;
}

EXPORT void ImageContainerDispose(void *pObj)
{
    obj_dispose(obj_of(pObj));
}

EXPORT void ImageContainerRemoveAll(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void ImageContainerRemoveImage(void *pObj, void *hInst, int32_t nResID, int32_t bUseAlpha)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "ImageContainerRemoveImage#1", (int64_t)hInst);
    prop_set(o, "ImageContainerRemoveImage#2", (int64_t)nResID);
    prop_set(o, "ImageContainerRemoveImage#3", (int64_t)bUseAlpha);
}

EXPORT void AnimateBitmapEx(void *hBmp1, void *hBmp2, void *hdcDst, void *prcDst, uint32_t animType, int32_t nSpeedH, int32_t nSpeedV)
{
}

EXPORT void FreeMzResModuleEx(void)
{
}

EXPORT void FreeMzResV2ModuleEx(void)
{
}

EXPORT void * GetMzResModuleHandleEx(void)
{
    return (void *)0x4D5A;
}

EXPORT void * GetMzResV2ModuleHandleEx(void)
{
    return (void *)0x4D5A;
}

EXPORT void * MzCreateCompatibleAlphaBitmapEx(int32_t width, int32_t height)
{
    return NULL;
}

EXPORT int32_t MzDrawControlEx(void *hdcDst, void *prcDst, uint32_t nControlType, uint32_t nControlState)
{
    return 1;
}

EXPORT int32_t MzDrawDeleteItemBgEx(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawGridDlgBGEx(void *hdcDst, void *prcDst, int32_t bDrawAngle)
{
    return 1;
}

EXPORT int32_t MzDrawGridPopupBG_RoundBottomEx(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawGridPopupBG_RoundTopEx(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawGridPopupMenuBG2_480Ex(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawGridPopupMenuBG2_720Ex(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawGridPopupMenuBG_480Ex(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawGridPopupMenuBG_720Ex(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawInputBox_RoundShadowEx(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawScrollbarHEx(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawScrollbarVEx(void *hdcDst, void *prcDst, int32_t nResID)
{
    return 1;
}

EXPORT int32_t MzDrawScrollbarVEx2(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawSelectedBgEx(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawSelectedBg_NoLineEx(void *hdcDst, void *prcDst)
{
    return 1;
}

EXPORT int32_t MzDrawTextEx(void *hDC, const char *lpString, void *lpRect, uint32_t uFormat)
{
    return 1;
}

EXPORT void * ScreenSnapshotEx(void *prcSrc)
{
    return NULL;
}

EXPORT void * ClientScreenSnapshot(void)
{
    return NULL;
}

EXPORT void ImagingHelperDraw(void *pObj, void *hdcDst, void *prcDst, int32_t bStretch, int32_t bStretchScale)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "ImagingHelperDraw#1", (int64_t)hdcDst);
    prop_set(o, "ImagingHelperDraw#3", (int64_t)bStretch);
    prop_set(o, "ImagingHelperDraw#4", (int64_t)bStretchScale);
}

EXPORT int32_t MzPopupDialogEnableDialogSleep(void *pObj, int32_t bEnable)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupDialogDialogSleep#1", (int64_t)bEnable);
    return 1;
}

EXPORT void MzPopupDialogSetExitOnLockPhone(void *pObj, int32_t bExit)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupDialogExitOnLockPhone#1", (int64_t)bExit);
}

EXPORT int32_t MzPopupDialogIsExitOnLockPhone(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "MzPopupDialogExitOnLockPhone#1", 0);
}

EXPORT void MzPopupDialogSetExitOnMKey(void *pObj, int32_t bExit)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupDialogExitOnMKey#1", (int64_t)bExit);
}

EXPORT int32_t MzPopupDialogIsExitOnMKey(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "MzPopupDialogExitOnMKey#1", 0);
}

EXPORT int32_t MzPopupDialogSetBGImage(void *pObj, void *hbmpBG)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupDialogBGImage#1", (int64_t)hbmpBG);
    return 1;
}

EXPORT void * MzPopupDialogGetBGImage(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (void *)prop_get(o, "MzPopupDialogBGImage#1", 0);
}

EXPORT int32_t MzPopupDialogShowDialogAnimate(void *pObj, int32_t bShow, uint32_t uAnimateType)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupDialogShowDialogAnimate#1", (int64_t)bShow);
    prop_set(o, "MzPopupDialogShowDialogAnimate#2", (int64_t)uAnimateType);
    return 1;
}

EXPORT void MzPopupDialogLockDialogData(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void MzPopupDialogUnlockDialogData(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT uint32_t MzPopupDialogGetFirstUserWinID(void)
{
    return 1;
}

EXPORT uint32_t MzPopupDialogGetFirstUserTimerID(void)
{
    return 1;
}

EXPORT void * UiWinCtor(void)
{
    Obj *o = obj_new("UiWin");
    return o;
}

EXPORT void * UiButtonWrapperCtor(void *onLButtonDblClk, void *onLButtonDown, void *onLButtonUp, void *onMouseMove)
{
    Obj *o = obj_new("UiButtonWrapper");
    o->dblclk = (MouseFunc)onLButtonDblClk;
    o->down = (MouseFunc)onLButtonDown;
    o->up = (MouseFunc)onLButtonUp;
    o->move = (MouseFunc)onMouseMove;
    return o;
}

EXPORT void UiButtonWrapperSetButtonType(void *pObj, int32_t nType)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButtonWrapperButtonType#1", (int64_t)nType);
}

EXPORT int32_t UiButtonWrapperGetButtonType(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiButtonWrapperButtonType#1", 0);
}

EXPORT void UiButtonWrapperSetButtonMode(void *pObj, int32_t nMode)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButtonWrapperButtonMode#1", (int64_t)nMode);
}

EXPORT int32_t UiButtonWrapperGetButtonMode(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiButtonWrapperButtonMode#1", 0);
}

EXPORT void UiButtonWrapperSetState(void *pObj, int32_t nState)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButtonWrapperState#1", (int64_t)nState);
}

EXPORT int32_t UiButtonWrapperGetState(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiButtonWrapperState#1", 0);
}

EXPORT void UiWinDispose(void *pObj)
{
    obj_dispose(obj_of(pObj));
}

EXPORT int64_t UiWinGetTextSize(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int64_t)prop_get(o, "UiWinTextSize#1", 0);
}

EXPORT int64_t UiWinGetTextWeight(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int64_t)prop_get(o, "UiWinTextWeight#1", 0);
}

EXPORT void UiWinSetTextSize(void *pObj, int64_t nSize)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiWinTextSize#1", (int64_t)nSize);
}

EXPORT void UiWinSetTextWeight(void *pObj, int64_t nWeight)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiWinTextWeight#1", (int64_t)nWeight);
}

EXPORT void UiWinEnableScrollBarH(void *pObj, int32_t bEnable)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiWinScrollBarH#1", (int64_t)bEnable);
}

EXPORT void UiWinEnableScrollBarV(void *pObj, int32_t bEnable)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiWinScrollBarV#1", (int64_t)bEnable);
}

EXPORT int32_t UiWinIsEnableScrollBarH(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiWinScrollBarH#1", 0);
}

EXPORT int32_t UiWinIsEnableScrollBarV(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiWinScrollBarV#1", 0);
}

EXPORT void UiWinUpdate(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiWinInvalidate(void *pObj, void *rectUpdate)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiWinInvalidate2(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiWinSetTextColor(void *pObj, uint32_t color)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiWinTextColor#1", (int64_t)color);
}

EXPORT uint32_t UiWinGetTextColor(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (uint32_t)prop_get(o, "UiWinTextColor#1", 0);
}

EXPORT void * UiWinGetCapture(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (void *)prop_get(o, "UiWinCapture#1", 0);
}

EXPORT int32_t UiWinGetDragMode(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiWinDragMode#1", 0);
}

EXPORT void UiWinSetDragMode(void *pObj, int32_t nDragMode)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiWinDragMode#1", (int64_t)nDragMode);
}

EXPORT void UiWinReleaseCapture(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiWinSetCapture(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiWinSetZOrderOfChild(void *pObj, void *pChild, int32_t nZOrder)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiWinZOrderOfChild#1", (int64_t)pChild);
    prop_set(o, "UiWinZOrderOfChild#2", (int64_t)nZOrder);
}

EXPORT void UiWinScrollStart(void *pObj, double fScrollSpeed)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiWinScrollStop(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT int32_t UiWinIsScrolling(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiWinScrolling#1", 0);
}

EXPORT int32_t UiWinIsScrollable(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiWinScrollable#1", 0);
}

EXPORT int32_t UiWinIsMouseDownAtScrolling(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiWinMouseDownAtScrolling#1", 0);
}

EXPORT int32_t UiWinIsMouseMoved(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiWinMouseMoved#1", 0);
}

EXPORT int32_t UiWinIsLButtonDown(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiWinLButtonDown#1", 0);
}

EXPORT int32_t MzGridMenuEnableMenuItem(void *pObj, int32_t uIDItem, int32_t bEnabled)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzGridMenuMenuItem#1", (int64_t)uIDItem);
    prop_set(o, "MzGridMenuMenuItem#2", (int64_t)bEnabled);
    return 1;
}

EXPORT int32_t MzGridMenuSetTextOnly(void *pObj, int32_t bTextOnly)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzGridMenuTextOnly#1", (int64_t)bTextOnly);
    return 1;
}

EXPORT int32_t MzGridMenuSetBGImage(void *pObj, void *hBitmap)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzGridMenuBGImage#1", (int64_t)hBitmap);
    return 1;
}

EXPORT void * MzPopupProgressCtor(void)
{
    Obj *o = obj_new("MzPopupProgress");
    return o;
}

EXPORT void MzPopupProgressDispose(void *pObj)
{
    obj_dispose(obj_of(pObj));
}

EXPORT int32_t MzPopupProgressSetProgressType(void *pObj, int32_t bThin, int32_t nType)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupProgressProgressType#1", (int64_t)bThin);
    prop_set(o, "MzPopupProgressProgressType#2", (int64_t)nType);
    return 1;
}

EXPORT int32_t MzPopupProgressSetTitleImage(void *pObj, void *pImage)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupProgressTitleImage#1", (int64_t)pImage);
    return 1;
}

EXPORT void * MzPopupProgressGetTitleImage(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (void *)prop_get(o, "MzPopupProgressTitleImage#1", 0);
}

EXPORT int32_t MzPopupProgressSetNoteImage(void *pObj, void *pImage)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupProgressNoteImage#1", (int64_t)pImage);
    return 1;
}

EXPORT void * MzPopupProgressGetNoteImage(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (void *)prop_get(o, "MzPopupProgressNoteImage#1", 0);
}

EXPORT int32_t MzPopupProgressSetNoteText(void *pObj, const wchar *lpszText)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "MzPopupProgressNoteText#1", lpszText);
    return 1;
}

EXPORT int32_t MzPopupProgressGetNoteText(void *pObj, void **strText)
{
    Obj *o = obj_of(pObj);
    *strText = (void *)prop_str(o, "MzPopupProgressNoteText#1");
    return 1;
}

EXPORT int32_t MzPopupProgressSetNoteImage2(void *pObj, void *pImage)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupProgressNoteImage2#1", (int64_t)pImage);
    return 1;
}

EXPORT void * MzPopupProgressGetNoteImage2(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (void *)prop_get(o, "MzPopupProgressNoteImage2#1", 0);
}

EXPORT int32_t MzPopupProgressSetNoteText2(void *pObj, const wchar *lpszText)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "MzPopupProgressNoteText2#1", lpszText);
    return 1;
}

EXPORT int32_t MzPopupProgressGetNoteText2(void *pObj, void **strText)
{
    Obj *o = obj_of(pObj);
    *strText = (void *)prop_str(o, "MzPopupProgressNoteText2#1");
    return 1;
}

EXPORT int32_t MzPopupProgressSetBGImage(void *pObj, void *hbmpBG)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzPopupProgressBGImage#1", (int64_t)hbmpBG);
    return 1;
}

EXPORT void * UiScrollWinCtor(void)
{
    Obj *o = obj_new("UiScrollWin");
    return o;
}

EXPORT void * UiCaptionWrapperCtor(void *onPaintWin)
{
    Obj *o = obj_new("UiCaptionWrapper");
    return o;
}

EXPORT void UiCaptionWrapperDefaultPaintWin(void *pObj, void *hdcDst, void *prcWin, void *prcUpdate)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiCaptionWrapperDefaultPaintWin#1", (int64_t)hdcDst);
}

EXPORT void * UiButton_GradientWrapperCtor(void *onPaintWin, void *onLButtonDblClk, void *onLButtonDown, void *onLButtonUp, void *onMouseMove)
{
    Obj *o = obj_new("UiButton_GradientWrapper");
    o->dblclk = (MouseFunc)onLButtonDblClk;
    o->down = (MouseFunc)onLButtonDown;
    o->up = (MouseFunc)onLButtonUp;
    o->move = (MouseFunc)onMouseMove;
    return o;
}

EXPORT GradientColor UiButton_GradientWrapperGetGradientColor(void *pObj)
{
    Obj *o = obj_of(pObj);
    GradientColor r = {0}; return r;
}

EXPORT void UiButton_GradientWrapperDefaultPaintWin(void *pObj, void *hdcDst, void *prcWin, void *prcUpdate)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButton_GradientWrapperDefaultPaintWin#1", (int64_t)hdcDst);
}

EXPORT void UiButton_GradientWrapperSetGradientColor(void *pObj, void *gradColor)
{
    Obj *o = obj_of(pObj);
}

EXPORT void * UiProgressBarCtor(void *onPaintWin)
{
    Obj *o = obj_new("UiProgressBar");
    return o;
}

EXPORT int32_t UiProgressBarSetImageType(void *pObj, int32_t bThin, int32_t nType)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiProgressBarImageType#1", (int64_t)bThin);
    prop_set(o, "UiProgressBarImageType#2", (int64_t)nType);
    return 1;
}

EXPORT void * UiPicture2Ctor(void)
{
    Obj *o = obj_new("UiPicture2");
    return o;
}

EXPORT int32_t UiPicture2GetPaintMode(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiPicture2PaintMode#1", 0);
}

EXPORT void UiPicture2SetPaintMode(void *pObj, int32_t nMode)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiPicture2PaintMode#1", (int64_t)nMode);
}

EXPORT void UiPicture2SetEdge_Bottom(void *pObj, int32_t nValue)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiPicture2Edge_Bottom#1", (int64_t)nValue);
}

EXPORT void UiPicture2SetEdge_Left(void *pObj, int32_t nValue)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiPicture2Edge_Left#1", (int64_t)nValue);
}

EXPORT void UiPicture2SetEdge_Right(void *pObj, int32_t nValue)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiPicture2Edge_Right#1", (int64_t)nValue);
}

EXPORT void UiPicture2SetEdge_Top(void *pObj, int32_t nValue)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiPicture2Edge_Top#1", (int64_t)nValue);
}

EXPORT void * UiSingleLineEditCtor(void)
{
    Obj *o = obj_new("UiSingleLineEdit");
    return o;
}

EXPORT void UiSingleLineEditSetTip(void *pObj, const wchar *text)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "UiSingleLineEditTip#1", text);
}

EXPORT void UiSingleLineEditAddString(void *pObj, const wchar *text, int32_t pos)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "UiSingleLineEditAddString#1", text);
    prop_set(o, "UiSingleLineEditAddString#2", (int64_t)pos);
}

EXPORT void UiSingleLineEditEnablePassWord(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiSingleLineEditEnableZoomIn(void *pObj, int32_t b)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiSingleLineEditZoomIn#1", (int64_t)b);
}

EXPORT char * UiSingleLineEditGetPassWord(void *pObj)
{
    Obj *o = obj_of(pObj);
    return utf8(prop_str(o, "UiSingleLineEditPassWord#1"));
}

EXPORT int32_t UiSingleLineEditGetCursePos(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiSingleLineEditCursePos#1", 0);
}

EXPORT void UiSingleLineEditSetCursePos(void *pObj, int32_t pos)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiSingleLineEditCursePos#1", (int64_t)pos);
}

EXPORT int32_t UiSingleLineEditGetRightInvalid(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiSingleLineEditRightInvalid#1", 0);
}

EXPORT void UiSingleLineEditSetRightInvalid(void *pObj, int32_t offset)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiSingleLineEditRightInvalid#1", (int64_t)offset);
}

EXPORT int32_t UiSingleLineEditGetLeftInvalid(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiSingleLineEditLeftInvalid#1", 0);
}

EXPORT void UiSingleLineEditSetLeftInvalid(void *pObj, int32_t pos)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiSingleLineEditLeftInvalid#1", (int64_t)pos);
}

EXPORT uint32_t UiSingleLineEditGetEditStyle(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (uint32_t)prop_get(o, "UiSingleLineEditEditStyle#1", 0);
}

EXPORT void UiSingleLineEditSetEditStyle(void *pObj, uint32_t dwStyle)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiSingleLineEditEditStyle#1", (int64_t)dwStyle);
}

EXPORT void UiSingleLineEditSetTip2(void *pObj, const wchar *text, int32_t bRightAlign)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "UiSingleLineEditTip2#1", text);
    prop_set(o, "UiSingleLineEditTip2#2", (int64_t)bRightAlign);
}

EXPORT void UiSingleLineEditSetSipMode(void *pObj, uint32_t dwMode, uint32_t dwSipOffset)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiSingleLineEditSipMode#1", (int64_t)dwMode);
    prop_set(o, "UiSingleLineEditSipMode#2", (int64_t)dwSipOffset);
}

EXPORT void * UiButtonBarCtor(void)
{
    Obj *o = obj_new("UiButtonBar");
    return o;
}

EXPORT void UiButtonBarSetBarType(void *pObj, int32_t nType)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButtonBarBarType#1", (int64_t)nType);
}

EXPORT int32_t UiButtonBarGetBarType(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiButtonBarBarType#1", 0);
}

EXPORT void UiButtonBarSetDisabledTextColor(void *pObj, uint32_t Color)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButtonBarDisabledTextColor#1", (int64_t)Color);
}

EXPORT uint32_t UiButtonBarGetDisabledTextColor(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (uint32_t)prop_get(o, "UiButtonBarDisabledTextColor#1", 0);
}

EXPORT int32_t UiButtonBarOnLButtonDown(void *pObj, uint32_t fwKeys, int32_t xPos, int32_t yPos)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButtonBarOnLButtonDown#1", (int64_t)fwKeys);
    prop_set(o, "UiButtonBarOnLButtonDown#2", (int64_t)xPos);
    prop_set(o, "UiButtonBarOnLButtonDown#3", (int64_t)yPos);
    return 1;
}

EXPORT int32_t UiButtonBarOnLButtonUp(void *pObj, uint32_t fwKeys, int32_t xPos, int32_t yPos)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButtonBarOnLButtonUp#1", (int64_t)fwKeys);
    prop_set(o, "UiButtonBarOnLButtonUp#2", (int64_t)xPos);
    prop_set(o, "UiButtonBarOnLButtonUp#3", (int64_t)yPos);
    return 1;
}

EXPORT void UiButtonBarSetHighLightButton(void *pObj, int32_t nIndex)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiButtonBarHighLightButton#1", (int64_t)nIndex);
}

EXPORT int32_t UiButtonBarGetHighLightButton(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiButtonBarHighLightButton#1", 0);
}

EXPORT void * UiHeadingBarWrapperCtor(void *onPaintWin)
{
    Obj *o = obj_new("UiHeadingBarWrapper");
    return o;
}

EXPORT void UiHeadingBarWrapperDefaultPaintWin(void *pObj, void *hdcDst, void *prcWin, void *prcUpdate)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiHeadingBarWrapperDefaultPaintWin#1", (int64_t)hdcDst);
}

/* The text goes back as a BSTR: its length in bytes, then the text, which the caller frees. */
EXPORT int32_t UiHeadingBarWrapperGetBarText(void *pObj, wchar **pbstrText)
{
    Obj *o = obj_of(pObj);
    const wchar *s = prop_str(o, "UiHeadingBarWrapperBarText#1");
    uint32_t n = (uint32_t)(wlen(s) * sizeof(wchar));
    char *b = malloc(sizeof n + n + sizeof(wchar));
    memcpy(b, &n, sizeof n);
    if (n) memcpy(b + sizeof n, s, n);
    memset(b + sizeof n + n, 0, sizeof(wchar));
    *pbstrText = (wchar *)(b + sizeof n);
    return 0;
}

EXPORT void UiHeadingBarWrapperSetBarText(void *pObj, const wchar *strText)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "UiHeadingBarWrapperBarText#1", strText);
}

EXPORT void * UiToolbar_IconCtor(void)
{
    Obj *o = obj_new("UiToolbar_Icon");
    return o;
}

EXPORT int32_t UiToolbar_IconGetButtonHighLightGrade(void *pObj, int32_t nIndex)
{
    Obj *o = obj_of(pObj);
    char k[96]; snprintf(k, sizeof k, "UiToolbar_IconButtonHighLightGrade@%d", (int)nIndex);
    return (int32_t)prop_get(o, k, 0);
}

EXPORT int32_t UiToolbar_IconGetIconBarType(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiToolbar_IconIconBarType#1", 0);
}

EXPORT int32_t UiToolbar_IconIsButtonEnabled(void *pObj, int32_t nIndex)
{
    Obj *o = obj_of(pObj);
    char k[96]; snprintf(k, sizeof k, "UiToolbar_IconButton@%d", (int)nIndex);
    return (int32_t)prop_get(o, k, 0);
}

EXPORT void UiToolbar_IconLoadButtonIcon(void *pObj, int32_t nIndex, void *hInst, const wchar *lpResType, const wchar *lpResName)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolbar_IconLoadButtonIcon#1", (int64_t)nIndex);
    prop_set(o, "UiToolbar_IconLoadButtonIcon#2", (int64_t)hInst);
    prop_set_str(o, "UiToolbar_IconLoadButtonIcon#3", lpResType);
    prop_set_str(o, "UiToolbar_IconLoadButtonIcon#4", lpResName);
    { char k[96]; snprintf(k, sizeof k, "UiToolbar_IconLoadButtonIcon@%d", (int)nIndex); prop_set(o, k, (int64_t)hInst); }
}

EXPORT void UiToolbar_IconLoadButtonIcon_Disabled(void *pObj, int32_t nIndex, void *hInst, const wchar *lpResType, const wchar *lpResName)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolbar_IconLoadButtonIcon_Disabled#1", (int64_t)nIndex);
    prop_set(o, "UiToolbar_IconLoadButtonIcon_Disabled#2", (int64_t)hInst);
    prop_set_str(o, "UiToolbar_IconLoadButtonIcon_Disabled#3", lpResType);
    prop_set_str(o, "UiToolbar_IconLoadButtonIcon_Disabled#4", lpResName);
    { char k[96]; snprintf(k, sizeof k, "UiToolbar_IconLoadButtonIcon_Disabled@%d", (int)nIndex); prop_set(o, k, (int64_t)hInst); }
}

EXPORT void UiToolbar_IconSetButtonCount(void *pObj, int32_t nCount)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolbar_IconButtonCount#1", (int64_t)nCount);
}

EXPORT void UiToolbar_IconSetButtonHighLightGrade(void *pObj, int32_t nIndex, int32_t nGrade)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolbar_IconButtonHighLightGrade#1", (int64_t)nIndex);
    prop_set(o, "UiToolbar_IconButtonHighLightGrade#2", (int64_t)nGrade);
    { char k[96]; snprintf(k, sizeof k, "UiToolbar_IconButtonHighLightGrade@%d", (int)nIndex); prop_set(o, k, (int64_t)nGrade); }
}

EXPORT void UiToolbar_IconSetHightLightButton(void *pObj, int32_t nIndex)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolbar_IconHightLightButton#1", (int64_t)nIndex);
}

EXPORT void UiToolbar_IconSetIconBarType(void *pObj, int32_t nType)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolbar_IconIconBarType#1", (int64_t)nType);
}

EXPORT void UiToolbar_IconShowButton(void *pObj, int32_t nIndex, int32_t bShow)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolbar_IconShowButton#1", (int64_t)nIndex);
    prop_set(o, "UiToolbar_IconShowButton#2", (int64_t)bShow);
    { char k[96]; snprintf(k, sizeof k, "UiToolbar_IconShowButton@%d", (int)nIndex); prop_set(o, k, (int64_t)bShow); }
}

EXPORT void * UiStaticWrapperCtor(void *pPaintWin)
{
    Obj *o = obj_new("UiStaticWrapper");
    return o;
}

EXPORT void * MzPopupWaitDialogCtor(void)
{
    Obj *o = obj_new("MzPopupWaitDialog");
    return o;
}

EXPORT void MzPopupWaitDialogDispose(void *pObj)
{
    obj_dispose(obj_of(pObj));
}

EXPORT void * UiListCtor(void *onDrawItem)
{
    Obj *o = obj_new("UiList");
    return o;
}

EXPORT void UiListDrawDefaultItem(void *pObj, void *hdcDst, int32_t nIndex, void *prcItem, void *prcWin, void *prcUpdate)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiListDrawDefaultItem#1", (int64_t)hdcDst);
    prop_set(o, "UiListDrawDefaultItem#2", (int64_t)nIndex);
}

EXPORT void UiListScrollStart(void *pObj, double fScrollSpeed)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiListScrollStop(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiListEnableGridlines(void *pObj, int32_t bEnable)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiListGridlines#1", (int64_t)bEnable);
}

EXPORT int32_t UiListIsGridlinesEnabled(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiListGridlines#1", 0);
}

EXPORT void UiListEnableUltraGridlines(void *pObj, int32_t bEnable)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiListUltraGridlines#1", (int64_t)bEnable);
}

EXPORT int32_t UiListIsUltraGridlinesEnabled(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiListUltraGridlines#1", 0);
}

EXPORT void UiListInvalidateItem(void *pObj, int32_t index)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiListInvalidateItem#1", (int64_t)index);
}

EXPORT void * UiList_2WrapperCtor(void *onDrawItem, void *onLButtonDown, void *onLButtonUp, void *onMouseMove)
{
    Obj *o = obj_new("UiList_2Wrapper");
    o->down = (MouseFunc)onLButtonDown;
    o->up = (MouseFunc)onLButtonUp;
    o->move = (MouseFunc)onMouseMove;
    return o;
}

EXPORT void UiList_2WrapperDrawDefaultItem(void *pObj, void *hdcDst, int32_t nIndex, void *prcItem, void *prcWin, void *prcUpdate)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiList_2WrapperDrawDefaultItem#1", (int64_t)hdcDst);
    prop_set(o, "UiList_2WrapperDrawDefaultItem#2", (int64_t)nIndex);
}

EXPORT void UiList_2WrapperScrollStart(void *pObj, double fScrollSpeed)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiList_2WrapperScrollStop(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void UiList_2WrapperEnableGridlines(void *pObj, int32_t bEnable)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiList_2WrapperGridlines#1", (int64_t)bEnable);
}

EXPORT int32_t UiList_2WrapperIsGridlinesEnabled(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiList_2WrapperGridlines#1", 0);
}

EXPORT void UiList_2WrapperEnableUltraGridlines(void *pObj, int32_t bEnable)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiList_2WrapperUltraGridlines#1", (int64_t)bEnable);
}

EXPORT int32_t UiList_2WrapperIsUltraGridlinesEnabled(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiList_2WrapperUltraGridlines#1", 0);
}

EXPORT void UiList_2WrapperInvalidateItem(void *pObj, int32_t index)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiList_2WrapperInvalidateItem#1", (int64_t)index);
}

EXPORT void UiStaticWrapperDispose(void *handle)
{
    obj_dispose(obj_of(handle));
}

EXPORT void UiStaticWrapperDefaultPaintWin(void *handle, void *hdc, void *prcWin, void *prcUpdate)
{
    Obj *o = obj_of(handle);
    prop_set(o, "UiStaticWrapperDefaultPaintWin#1", (int64_t)hdc);
}

EXPORT void * UiAlphabetBarWrapperCtor(void *onLButtonDblClk, void *onLButtonDown, void *onLButtonUp, void *onMouseMove)
{
    Obj *o = obj_new("UiAlphabetBarWrapper");
    o->dblclk = (MouseFunc)onLButtonDblClk;
    o->down = (MouseFunc)onLButtonDown;
    o->up = (MouseFunc)onLButtonUp;
    o->move = (MouseFunc)onMouseMove;
    return o;
}

EXPORT void UiAlphabetBarWrapperEnableZoomAlphabet(void *pObj, int32_t bEnableZoomAlphabet)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiAlphabetBarWrapperZoomAlphabet#1", (int64_t)bEnableZoomAlphabet);
}

EXPORT int32_t UiAlphabetBarWrapperGetZoomAlphabetOffset_X(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiAlphabetBarWrapperZoomAlphabetOffset_X#1", 0);
}

EXPORT int32_t UiAlphabetBarWrapperGetZoomAlphabetOffset_Y(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiAlphabetBarWrapperZoomAlphabetOffset_Y#1", 0);
}

EXPORT void UiAlphabetBarWrapperSetZoomAlphabetOffset_X(void *pObj, int32_t nXOffset)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiAlphabetBarWrapperZoomAlphabetOffset_X#1", (int64_t)nXOffset);
}

EXPORT void UiAlphabetBarWrapperSetZoomAlphabetOffset_Y(void *pObj, int32_t nYOffset)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiAlphabetBarWrapperZoomAlphabetOffset_Y#1", (int64_t)nYOffset);
}

EXPORT void UiAlphabetBarWrapperInvalidate(void *pObj, void *prcUpdate)
{
    Obj *o = obj_of(pObj);
}

EXPORT int32_t UiAlphabetBarWrapperIsEnableZoomAlphabet(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiAlphabetBarWrapperZoomAlphabet#1", 0);
}

EXPORT int32_t UiAlphabetBarWrapperGetTextColor_Pressed(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiAlphabetBarWrapperTextColor_Pressed#1", 0);
}

EXPORT void UiAlphabetBarWrapperSetTextColor_Pressed(void *pObj, int32_t clr)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiAlphabetBarWrapperTextColor_Pressed#1", (int64_t)clr);
}

EXPORT void MzFormInvalidate(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void MzFormUpdate(void *pObj)
{
    Obj *o = obj_of(pObj);
}

EXPORT void * MzPopupMenuCtor(void)
{
    Obj *o = obj_new("MzPopupMenu");
    return o;
}

EXPORT void MzPopupMenuDispose(void *pObj)
{
    obj_dispose(obj_of(pObj));
}

EXPORT void * MzSetDailyCtor(void)
{
    Obj *o = obj_new("MzSetDaily");
    return o;
}

EXPORT void MzSetDailyDispose(void *pObj)
{
    obj_dispose(obj_of(pObj));
}

EXPORT void MzSetDailyEnableDisplayYearData(void *pObj, int32_t bSetFlag)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyDisplayYearData#1", (int64_t)bSetFlag);
}

EXPORT uint32_t MzSetDailyGetSystemTimeFormat(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (uint32_t)prop_get(o, "MzDailySystemTimeFormat#1", 0);
}

EXPORT int32_t MzSetDailyIsDisplayYearData(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "MzDailyDisplayYearData#1", 0);
}

EXPORT int32_t MzSetDailyIsEnableChangeItemData(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "MzDailyChangeItemData#1", 0);
}

EXPORT void MzSetDailySetEnableChangeItemData(void *pObj, int32_t bSetFlag)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyChangeItemData#1", (int64_t)bSetFlag);
}

EXPORT void MzSetDailySetItemCounter(void *pObj, int32_t itemCounter)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItemCounter#1", (int64_t)itemCounter);
}

EXPORT void MzSetDailySetItem1Data(void *pObj, int32_t item1Data)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem1Data#1", (int64_t)item1Data);
}

EXPORT void MzSetDailySetItem2Data(void *pObj, int32_t item2Data)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem2Data#1", (int64_t)item2Data);
}

EXPORT void MzSetDailySetItem3Data(void *pObj, int32_t item3Data)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem3Data#1", (int64_t)item3Data);
}

EXPORT void MzSetDailySetItem1Min(void *pObj, int32_t item1Min)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem1Min#1", (int64_t)item1Min);
}

EXPORT void MzSetDailySetItem2Min(void *pObj, int32_t item2Min)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem2Min#1", (int64_t)item2Min);
}

EXPORT void MzSetDailySetItem3Min(void *pObj, int32_t item3Min)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem3Min#1", (int64_t)item3Min);
}

EXPORT void MzSetDailySetItem1Max(void *pObj, int32_t item1Max)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem1Max#1", (int64_t)item1Max);
}

EXPORT void MzSetDailySetItem2Max(void *pObj, int32_t item2Max)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem2Max#1", (int64_t)item2Max);
}

EXPORT void MzSetDailySetItem3Max(void *pObj, int32_t item3Max)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem3Max#1", (int64_t)item3Max);
}

EXPORT void MzSetDailySetItem1Width(void *pObj, int32_t item1Width)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem1Width#1", (int64_t)item1Width);
}

EXPORT void MzSetDailySetItem2Width(void *pObj, int32_t item2Width)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem2Width#1", (int64_t)item2Width);
}

EXPORT void MzSetDailySetItem3Width(void *pObj, int32_t item3Width)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyItem3Width#1", (int64_t)item3Width);
}

EXPORT void MzSetDailySetItem1Text(void *pObj, const wchar *text)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "MzDailyItem1Text#1", text);
}

EXPORT void MzSetDailySetItem2Text(void *pObj, const wchar *text)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "MzDailyItem2Text#1", text);
}

EXPORT void MzSetDailySetItem3Text(void *pObj, const wchar *text)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "MzDailyItem3Text#1", text);
}

EXPORT void MzSetDailySetOkText(void *pObj, const wchar *text)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "MzDailyOkText#1", text);
}

EXPORT void MzSetDailySetCancelText(void *pObj, const wchar *text)
{
    Obj *o = obj_of(pObj);
    prop_set_str(o, "MzDailyCancelText#1", text);
}

EXPORT int32_t MzSetDailyGetItem1Data(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "MzDailyItem1Data#1", 0);
}

EXPORT int32_t MzSetDailyGetItem2Data(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "MzDailyItem2Data#1", 0);
}

EXPORT int32_t MzSetDailyGetItem3Data(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "MzDailyItem3Data#1", 0);
}

EXPORT void MzSetDailyAnimateWindow(void *pObj, uint32_t nAnimType, int32_t bShow)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "MzDailyAnimateWindow#1", (int64_t)nAnimType);
    prop_set(o, "MzDailyAnimateWindow#2", (int64_t)bShow);
}

EXPORT void * UiToolBarProCtor(void)
{
    Obj *o = obj_new("UiToolBarPro");
    return o;
}

EXPORT uint32_t UiToolBarProGetDisableTextColor(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (uint32_t)prop_get(o, "UiToolBarProDisableTextColor#1", 0);
}

EXPORT void UiToolBarProSetDisableTextColor(void *pObj, uint32_t clrText)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolBarProDisableTextColor#1", (int64_t)clrText);
}

EXPORT void UiToolBarProEnableSeparateLine(void *pObj, int32_t index, int32_t bEnable)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolBarProSeparateLine#1", (int64_t)index);
    prop_set(o, "UiToolBarProSeparateLine#2", (int64_t)bEnable);
    { char k[96]; snprintf(k, sizeof k, "UiToolBarProSeparateLine@%d", (int)index); prop_set(o, k, (int64_t)bEnable); }
}

EXPORT void UiToolBarProSetIconButtonImage(void *pObj, int32_t index, void *img, void *imgHL, void *disImg)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiToolBarProIconButtonImage#1", (int64_t)index);
    prop_set(o, "UiToolBarProIconButtonImage#2", (int64_t)img);
    prop_set(o, "UiToolBarProIconButtonImage#3", (int64_t)imgHL);
    prop_set(o, "UiToolBarProIconButtonImage#4", (int64_t)disImg);
    { char k[96]; snprintf(k, sizeof k, "UiToolBarProIconButtonImage@%d", (int)index); prop_set(o, k, (int64_t)img); }
}

EXPORT void * UiStatusBarCtor(void)
{
    Obj *o = obj_new("UiStatusBar");
    return o;
}

EXPORT void UiStatusBarEnableValueLock(void *pObj, int32_t bLock)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiStatusBarValueLock#1", (int64_t)bLock);
}

EXPORT int32_t UiStatusBarIsValueLockEnable(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiStatusBarValueLock#1", 0);
}

EXPORT int32_t UiStatusBarGetLockMax(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiStatusBarLockMax#1", 0);
}

EXPORT int32_t UiStatusBarGetLockMin(void *pObj)
{
    Obj *o = obj_of(pObj);
    return (int32_t)prop_get(o, "UiStatusBarLockMin#1", 0);
}

/* The lock range is kept where GetLockMin and GetLockMax read it, apart from the lock's flag. */
EXPORT void UiStatusBarSetValueLock(void *pObj, int32_t min, int32_t max)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiStatusBarLockMin#1", (int64_t)min);
    prop_set(o, "UiStatusBarLockMax#1", (int64_t)max);
}

EXPORT void UiStatusBarSetStyle(void *pObj, int32_t barStyle)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiStatusBarStyle#1", (int64_t)barStyle);
}

EXPORT void UiStatusBarSetTextWidth(void *pObj, int32_t textWidth)
{
    Obj *o = obj_of(pObj);
    prop_set(o, "UiStatusBarTextWidth#1", (int64_t)textWidth);
}

