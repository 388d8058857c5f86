/*
 * Button view that carries a single remote cross-promotion data record.
 */
using VELREVEL.Backend;

public class CrossPromoBtnView : ButtonView {
    public RemoteSingleCrossPromoData data;
}
