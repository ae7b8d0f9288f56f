<%@ Application Inherits="SollaTor.MvcApplication" %>
