namespace EVRALIX.EE
{
	public partial class frmWQRPEM : System.Windows.Forms.Form
	{
		private bool ValidateTabPage2()
		{
			bool isValid = true;
			float value = 0f;
			if (gflpY5n7rnN.Text.Trim() != "" && !float.TryParse(gflpY5n7rnN.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(SXipYRmjowb, "Please enter a valid number.");
				gflpY5n7rnN.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(SXipYRmjowb, "");
			}
			if (nqepYd2lQmq.Text.Trim() != "" && !float.TryParse(nqepYd2lQmq.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(nqepYd2lQmq, "Please enter a valid number.");
				nqepYd2lQmq.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(nqepYd2lQmq, "");
			}
			if (xacpYImoJFX.Text.Trim() != "" && !float.TryParse(xacpYImoJFX.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(WfSpYtcUb1p, "Please enter a valid number.");
				xacpYImoJFX.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(WfSpYtcUb1p, "");
			}
			if (yUwpYwjseGo.Text.Trim() != "" && !float.TryParse(yUwpYwjseGo.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(VaupYaJQ6MC, "Please enter a valid number.");
				yUwpYwjseGo.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(VaupYaJQ6MC, "");
			}
			if (DsEpYbPg4CV.Text.Trim() != "" && !float.TryParse(DsEpYbPg4CV.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(DsEpYbPg4CV, "Please enter a valid number.");
				DsEpYbPg4CV.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(DsEpYbPg4CV, "");
			}
			if (lMkpYEOTVi2.Text.Trim() != "" && !float.TryParse(lMkpYEOTVi2.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(QTmpYysPEDV, "Please enter a valid number.");
				lMkpYEOTVi2.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(QTmpYysPEDV, "");
			}
			if (SI7p0aAISrl.Text.Trim() != "" && !float.TryParse(SI7p0aAISrl.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(XUMp0t0HdXH, "Please enter a valid number.");
				SI7p0aAISrl.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(XUMp0t0HdXH, "");
			}
			if (XpbpY0ici9c.Text.Trim() != "" && !float.TryParse(XpbpY0ici9c.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(VGmpYK083ru, "Please enter a valid number.");
				XpbpY0ici9c.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(VGmpYK083ru, "");
			}
			if (zNOp5mbgYk4.Text.Trim() != "" && !float.TryParse(zNOp5mbgYk4.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(Kwwp5pX6DW9, "Please enter a valid number.");
				zNOp5mbgYk4.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(Kwwp5pX6DW9, "");
			}
			if (xjKp57iW8cu.Text.Trim() != "" && !float.TryParse(xjKp57iW8cu.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(pRjp5Q8r4n5, "Please enter a valid number.");
				xjKp57iW8cu.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(pRjp5Q8r4n5, "");
			}
			if (iP5p5ZBK5jp.Text.Trim() != "" && !float.TryParse(iP5p5ZBK5jp.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(ydDp5VZvpwx, "Please enter a valid number.");
				iP5p5ZBK5jp.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(ydDp5VZvpwx, "");
			}
			if (qGCp5AfEqiW.Text.Trim() != "" && !float.TryParse(qGCp5AfEqiW.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(QAwp5n7OUOY, "Please enter a valid number.");
				qGCp5AfEqiW.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(QAwp5n7OUOY, "");
			}
			if (UxJp5Nhp6x2.Text.Trim() != "" && !float.TryParse(UxJp5Nhp6x2.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(EPDp5ejyH4I, "Please enter a valid number.");
				UxJp5Nhp6x2.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(EPDp5ejyH4I, "");
			}
			if (bprp58BEDo1.Text.Trim() != "" && !float.TryParse(bprp58BEDo1.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 2;
				IZjpEYh22Jy.SetError(lcop56DE9hd, "Please enter a valid number.");
				bprp58BEDo1.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(lcop56DE9hd, "");
			}
			return isValid;
		}
		private bool ValidateTabPage3()
		{
			bool isValid = true;
			float value = 0f;
			if (qUEpEllrxNR.Text.Trim() != "" && !float.TryParse(qUEpEllrxNR.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(k4JpEBJpDyi, "Please enter a valid number.");
				qUEpEllrxNR.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(k4JpEBJpDyi, "");
			}
			if (Ab2pEUxSMlb.Text.Trim() != "" && !float.TryParse(Ab2pEUxSMlb.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(fWKpEPfTyi2, "Please enter a valid number.");
				Ab2pEUxSMlb.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(fWKpEPfTyi2, "");
			}
			if (FLdpEuEp0Op.Text.Trim() != "" && !float.TryParse(FLdpEuEp0Op.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(JtMpES2U2nL, "Please enter a valid number.");
				FLdpEuEp0Op.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(JtMpES2U2nL, "");
			}
			if (hv2pECfMZdk.Text.Trim() != "" && !float.TryParse(hv2pECfMZdk.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(frKpET9oYyH, "Please enter a valid number.");
				hv2pECfMZdk.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(frKpET9oYyH, "");
			}
			if (imfp0zeKqZ6.Text.Trim() != "" && !float.TryParse(imfp0zeKqZ6.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(h1GpEDEEWe0, "Please enter a valid number.");
				imfp0zeKqZ6.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(h1GpEDEEWe0, "");
			}
			if (hdhpEmBByD4.Text.Trim() != "" && !float.TryParse(hdhpEmBByD4.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(KkNpE43SAc1, "Please enter a valid number.");
				hdhpEmBByD4.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(KkNpE43SAc1, "");
			}
			if (aevpEekXcFP.Text.Trim() != "" && !float.TryParse(aevpEekXcFP.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(FvNpEkemTBb, "Please enter a valid number.");
				aevpEekXcFP.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(FvNpEkemTBb, "");
			}
			if (AHRpE6ngZRO.Text.Trim() != "" && !float.TryParse(AHRpE6ngZRO.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(e4JpE26N58Z, "Please enter a valid number.");
				AHRpE6ngZRO.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(e4JpE26N58Z, "");
			}
			if (OZfpENCQUcc.Text.Trim() != "" && !float.TryParse(OZfpENCQUcc.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(thppE30G21D, "Please enter a valid number.");
				OZfpENCQUcc.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(thppE30G21D, "");
			}
			if (NXWpE8GteRW.Text.Trim() != "" && !float.TryParse(NXWpE8GteRW.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(gKepEsyrbKd, "Please enter a valid number.");
				NXWpE8GteRW.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(gKepEsyrbKd, "");
			}
			if (HnDpEVvTaLK.Text.Trim() != "" && !float.TryParse(HnDpEVvTaLK.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(bQwpEitIfHv, "Please enter a valid number.");
				HnDpEVvTaLK.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(bQwpEitIfHv, "");
			}
			if (Le9pEncokOj.Text.Trim() != "" && !float.TryParse(Le9pEncokOj.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(R2UpErMRyAv, "Please enter a valid number.");
				Le9pEncokOj.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(R2UpErMRyAv, "");
			}
			if (r2QpE7Z2U29.Text.Trim() != "" && !float.TryParse(r2QpE7Z2U29.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(ErgpEqruTJE, "Please enter a valid number.");
				r2QpE7Z2U29.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(ErgpEqruTJE, "");
			}
			if (BlnpEZUBmam.Text.Trim() != "" && !float.TryParse(BlnpEZUBmam.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 3;
				IZjpEYh22Jy.SetError(TyepEWFYabe, "Please enter a valid number.");
				BlnpEZUBmam.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(TyepEWFYabe, "");
			}
			return isValid;
		}
		private bool ValidateTabPage4()
		{
			bool isValid = true;
			float value = 0f;
			if (wMsp5SUFDqU.Text.Trim() != "" && !float.TryParse(wMsp5SUFDqU.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(MEgp5BqlQd4, "Please enter a valid number.");
				wMsp5SUFDqU.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(MEgp5BqlQd4, "");
			}
			if (teXp5TsvqJX.Text.Trim() != "" && !float.TryParse(teXp5TsvqJX.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(Q29p5PdUnMK, "Please enter a valid number.");
				teXp5TsvqJX.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(Q29p5PdUnMK, "");
			}
			if (h3Ap5leRj9m.Text.Trim() != "" && !float.TryParse(h3Ap5leRj9m.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(h3Ap5leRj9m, "Please enter a valid number.");
				h3Ap5leRj9m.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(h3Ap5leRj9m, "");
			}
			if (KDQp5UjIphP.Text.Trim() != "" && !float.TryParse(KDQp5UjIphP.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(KDQp5UjIphP, "Please enter a valid number.");
				KDQp5UjIphP.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(KDQp5UjIphP, "");
			}
			if (BBop5KoIsKu.Text.Trim() != "" && !float.TryParse(BBop5KoIsKu.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(BBop5KoIsKu, "Please enter a valid number.");
				BBop5KoIsKu.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(BBop5KoIsKu, "");
			}
			if (EtDp5dxvEwg.Text.Trim() != "" && !float.TryParse(EtDp5dxvEwg.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(pnbp5yvxA1U, "Please enter a valid number.");
				EtDp5dxvEwg.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(pnbp5yvxA1U, "");
			}
			if (m0kp5IoShsS.Text.Trim() != "" && !float.TryParse(m0kp5IoShsS.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(m0kp5IoShsS, "Please enter a valid number.");
				m0kp5IoShsS.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(m0kp5IoShsS, "");
			}
			if (b5Fp5wBkcBC.Text.Trim() != "" && !float.TryParse(b5Fp5wBkcBC.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(b5Fp5wBkcBC, "Please enter a valid number.");
				b5Fp5wBkcBC.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(b5Fp5wBkcBC, "");
			}
			if (wxjp5s7hXdI.Text.Trim() != "" && !float.TryParse(wxjp5s7hXdI.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(eshp5RxfZUM, "Please enter a valid number.");
				wxjp5s7hXdI.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(eshp5RxfZUM, "");
			}
			if (Mcqp5qpQQPX.Text.Trim() != "" && !float.TryParse(Mcqp5qpQQPX.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(FIHp53k975n, "Please enter a valid number.");
				Mcqp5qpQQPX.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(FIHp53k975n, "");
			}
			if (MaPp5i1w6ew.Text.Trim() != "" && !float.TryParse(MaPp5i1w6ew.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(MaPp5i1w6ew, "Please enter a valid number.");
				MaPp5i1w6ew.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(MaPp5i1w6ew, "");
			}
			if (dJKp5r5BIyM.Text.Trim() != "" && !float.TryParse(dJKp5r5BIyM.Text, out value))
			{
				wCqpRzlWjkj.SelectedIndex = 4;
				IZjpEYh22Jy.SetError(dJKp5r5BIyM, "Please enter a valid number.");
				dJKp5r5BIyM.Focus();
				isValid = false;
			}
			else
			{
				IZjpEYh22Jy.SetError(dJKp5r5BIyM, "");
			}
			return isValid;
		}
	}
}
