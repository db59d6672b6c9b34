<%@ Application Codebehind="Global.asax.cs" Inherits="FINAL_EAD_PEOJECT.MvcApplication" Language="C#" %>
