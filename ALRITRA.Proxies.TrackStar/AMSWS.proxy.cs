namespace ALRITRA.Proxies.TrackStar {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void getScriptCapabilitiesCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.getScriptCapabilitiesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void getServiceCodeForUserWithUserAgentCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.getServiceCodeForUserWithUserAgentCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void getTerminalsCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.getTerminalsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void getTerminalsForObserverInternalCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.getTerminalsForObserverInternalCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void getWellKnownFieldsCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.getWellKnownFieldsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void notifyAmsCancelledInternalCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.notifyAmsCancelledInternalCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void putReportsGatewayCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.putReportsGatewayCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void putSmsCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.putSmsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void requestConfigurationInternalCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.requestConfigurationInternalCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void requestPropertiesInternalCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.requestPropertiesInternalCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void resetConfigurationInternalCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.resetConfigurationInternalCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void sendMessageCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.sendMessageCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void setCombinedRightsInternalCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.setCombinedRightsInternalCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void setConfigurationProfileInternalCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.setConfigurationProfileInternalCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3081.0")]
    public delegate void updateMissionCompletedEventHandler(object sender, ALRITRA.Proxies.TrackStar.updateMissionCompletedEventArgs e);
}
